// Stand-in for UnityEngine.SceneManagement: no scene is loaded, the one asked for is recorded.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene { get; internal set; }

        public static void LoadScene(string sceneName) => loadedScene = sceneName;
    }
}
