/*
 * Integer holder that registers itself with SceneChangeResettableManager when constructed, so each
 * scene load sets Value back to the default given to the constructor.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public class SceneChangeResettableInt : ISceneChangeResettable
    {
        private int _defaultValue;

        public SceneChangeResettableInt(int defaultValue = 0)
        {
            _defaultValue = defaultValue;
            Value = defaultValue;
            SceneChangeResettableManager.Register(this);
        }

        public int Value
        {
            get;
            set;
        }

        ~SceneChangeResettableInt()
        {
            SceneChangeResettableManager.Unregister(this);
        }

        public void ResetOnSceneChange()
        {
            Value = _defaultValue;
        }
    }
}
