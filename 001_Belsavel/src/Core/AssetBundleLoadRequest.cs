/*
 * Wraps an object that is already loaded, so the request reports itself finished at once, with
 * progress 1 and no error. Yielding on it in a coroutine does not wait, because MoveNext returns
 * false immediately.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public class AssetBundleLoadRequest : AssetLoadRequest
    {
        protected Object Obj
        {
            get;
            private set;
        }

        public AssetBundleLoadRequest(Object obj)
        {
            Obj = obj;
        }

        public override string Error
        {
            get
            {
                return null;
            }
        }

        public override bool IsFinished
        {
            get
            {
                return true;
            }
        }

        public override float Progress
        {
            get
            {
                return 1;
            }
        }

        public override T Asset<T>()
        {
            // Null when the object is null or is not a T.
            return Obj as T;
        }
    }
}
