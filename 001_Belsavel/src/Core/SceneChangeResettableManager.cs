/*
 * Keeps a static set of resettables, so Register and Unregister work without an instance. It
 * resets each of them when Unity sends OnLevelWasLoaded to a live instance of this component after
 * a scene loads.
 */
using System.Collections.Generic;

namespace Belsavel.Core
{
    /// <summary>
    /// Class that handles resetting unmanaged memory when it's save to do so.
    /// </summary>
    public class SceneChangeResettableManager : Singleton<SceneChangeResettableManager>
    {
        private static HashSet<ISceneChangeResettable> _resettables = new HashSet<ISceneChangeResettable>();

        public static void Register(ISceneChangeResettable resettable)
        {
            _resettables.Add(resettable);
        }

        public static void Unregister(ISceneChangeResettable resettable)
        {
            _resettables.Remove(resettable);
        }

        public void Initialize()
        {
        }

        private void OnLevelWasLoaded(int level)
        {
            // ResetOnSceneChange must not register or unregister anything, since changing the
            // HashSet during this enumeration throws InvalidOperationException.
            foreach (ISceneChangeResettable resettable in _resettables)
            {
                resettable.ResetOnSceneChange();
            }
        }
    }
}
