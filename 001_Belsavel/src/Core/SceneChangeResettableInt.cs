/*
 * Integer holder that registers a weakly held reset hook with SceneChangeResettableManager when constructed, so each
 * scene load sets Value back to the default given to the constructor.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public class SceneChangeResettableInt : ISceneChangeResettable
    {
        private int _defaultValue;
        private readonly WeakResetProxy _proxy;

        public SceneChangeResettableInt(int defaultValue = 0)
        {
            _defaultValue = defaultValue;
            Value = defaultValue;
            _proxy = new WeakResetProxy(this);
            SceneChangeResettableManager.Register(_proxy);
        }

        public int Value
        {
            get;
            set;
        }

        ~SceneChangeResettableInt()
        {
            SceneChangeResettableManager.Unregister(_proxy);
        }

        private sealed class WeakResetProxy : ISceneChangeResettable
        {
            private readonly System.WeakReference<SceneChangeResettableInt> _target;

            public WeakResetProxy(SceneChangeResettableInt target)
            {
                _target = new System.WeakReference<SceneChangeResettableInt>(target);
            }

            public void ResetOnSceneChange()
            {
                SceneChangeResettableInt target;
                if (_target.TryGetTarget(out target))
                {
                    target.ResetOnSceneChange();
                }
            }
        }

        public void ResetOnSceneChange()
        {
            Value = _defaultValue;
        }
    }
}
