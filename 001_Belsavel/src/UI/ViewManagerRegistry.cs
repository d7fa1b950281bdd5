/*
 * Static lookup of ViewManager instances through the shared Registry<ViewManager>, which each
 * ViewManager feeds from Awake and OnDestroy. The main manager is looked up by the name in
 * MainViewManagerName and cached.
 */
using Belsavel.Core;

namespace Belsavel.UI
{
    public class ViewManagerRegistry
    {
        /// <summary>
        /// A change to this name only matters while no main manager is cached, because the cache is
        /// never reset here.
        /// </summary>
        static public string MainViewManagerName = "MainCanvas"; 
        static private ViewManager _mainViewManager;
        static public ViewManager MainViewManager
        {
            get
            {
                // A miss is not cached, so each access retries until the named manager has woken.
                // A destroyed cached manager compares equal to null under Unity, which also
                // triggers a fresh lookup.
                if (_mainViewManager == null)
                {
                    _mainViewManager = NamedViewManager(MainViewManagerName);
                    if (_mainViewManager == null)
                    {
                        UnityEngine.Debug.LogWarning("Main View manager doesn't exist yet!");
                    }
                }

                return _mainViewManager;
            }
        }

        static public void Register(ViewManager unregisteredViewManager)
        {
            Registry<ViewManager>.Instance.Register(unregisteredViewManager); 
        }

        static public void Unregister(ViewManager registeredViewManager)
        {
            Registry<ViewManager>.Instance.Unregister(registeredViewManager); 
        }

        static public ViewManager NamedViewManager(string viewManagerName)
        {
            return Registry<ViewManager>.Instance.NamedObject(viewManagerName);
        }
    }
}
