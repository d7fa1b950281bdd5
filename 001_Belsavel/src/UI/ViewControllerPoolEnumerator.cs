/*
 * Steps through a list of view controllers by index without copying it, so changes made to the
 * list during enumeration are seen.
 */
using System.Collections.Generic;
using System;
using System.Collections;


namespace Belsavel.UI
{
    public class ViewControllerPoolEnumerator<T> : IEnumerator
    {
        List<T> _viewControllers;

        /// <summary>
        /// Starts before the first element, so Current throws until MoveNext has been called.
        /// </summary>
        int _position = -1;

        public ViewControllerPoolEnumerator(List<T> viewControllers)
        {
            _viewControllers = viewControllers;
        }

        public bool MoveNext()
        {
            _position++;
            return (_position < _viewControllers.Count);
        }

        public void Reset()
        {
            _position = -1;
        }

        public object Current
        {
            get
            {
                try
                {
                    return _viewControllers[_position];
                }
                catch (ArgumentOutOfRangeException)
                {
                    // A position before the start or past the end is reported as
                    // InvalidOperationException, as the IEnumerator contract expects.
                    throw new InvalidOperationException();
                }
            }
        }
    }
}
