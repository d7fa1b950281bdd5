/*
 * Generic pool: Fetch pops dumped objects off a stack, skipping any that checkValid rejects. Only
 * when none is left does it call createAction and record the new object, while Dump pushes an
 * object back and runs onDumpAction. Callers replace the delegate fields to customise creation,
 * validation, reuse and destruction.
 */
using System.Collections.Generic;

namespace Belsavel.Core
{
    public class ObjectRegistry<T> where T : new()
    {
        private Stack<T> _reusableObjects = new Stack<T>();
        private List<T> _registeredObjects = new List<T>();

        public delegate T CreationDelegate();
        public delegate bool ValidationDelegate(T obj);

        public ValidationDelegate checkValid = (obj) => {
            return true;
        };

        public System.Action<T> onFetchAction = (a) => { };
        public System.Action<T> onDumpAction = (a) => { };
        public System.Action<T> destroyAction = (a) => { };

        public ObjectRegistry<T>.CreationDelegate createAction = () => {
            return new T();
        };

        public void Reset()
        {
            _reusableObjects.Clear();
            // The stack is emptied first so each registered object is pushed exactly once,
            // including those currently fetched.
            for (int i = 0; i < _registeredObjects.Count; i++)
            {
                T obj = _registeredObjects[i];
                Dump(obj);
            }
        }

        public T Fetch()
        {
            T obj;
            while (_reusableObjects.Count > 0)
            {
                obj = _reusableObjects.Pop();
                // Rejected objects leave the stack but stay in the registered list.
                if (checkValid(obj))
                {
                    onFetchAction(obj);
                    return obj;
                }
            }

            // A newly created object does not go through onFetchAction.
            obj = createAction();
            _registeredObjects.Add(obj);
            return obj;
        }

        public void Dump(T obj)
        {
            _reusableObjects.Push(obj);
            onDumpAction(obj);
        }

        public void ClearFromMemory()
        {
            for (int i = 0; i < _registeredObjects.Count; i++)
            {
                destroyAction(_registeredObjects[i]);
            }

            _reusableObjects.Clear();
            _registeredObjects.Clear();
        }
    }
}
