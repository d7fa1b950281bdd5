/*
 * Thin static wrappers over Unity's SceneManager. They load a scene by name, either blocking,
 * async or additive, and report the active scene's name and build index and the number of scenes
 * in build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class SceneManagerUtils
{
  public static void LoadScene(string sceneName)
  {
    SceneManager.LoadScene(sceneName);
  }

  public static AsyncOperation LoadSceneAsync(string sceneName)
  {
    return SceneManager.LoadSceneAsync(sceneName);
  }

  public static void LoadSceneAdditive(string sceneName)
  {
    SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
  }

  public static string LoadedScenePath()
  {
    return SceneManager.GetActiveScene().name;
  }

  /// <summary>
  /// Counts the scenes listed in build settings, not the scenes that are loaded now.
  /// </summary>
  public static int SceneCount()
  {
    return SceneManager.sceneCountInBuildSettings;
  }

  public static int LoadedScene()
  {
    return SceneManager.GetActiveScene().buildIndex;
  }
}
