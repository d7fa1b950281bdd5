/*
 * Loads a configured loading scene, and then, when FinishLoading is called, the given scene or the
 * default destination scene.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public class SceneLoader : Singleton<SceneLoader>
    {
        public string loadingScene;
        public string defaultDestinationScene;

        public SceneLoader() {}

        public void ShowLoadingScene()
        {
            SceneManagerUtils.LoadScene(loadingScene);
        }

        /// <summary>
        /// A null or empty name falls back to defaultDestinationScene.
        /// </summary>
        public void FinishLoading(string destinationScene = null)
        {
            if(string.IsNullOrEmpty(destinationScene))
            {
                destinationScene = defaultDestinationScene;
            }
            SceneManagerUtils.LoadScene(destinationScene);
        }
    }
}
