// Stand-in for Unity's scene manager (namespace UnityEngine.SceneManagement): there are no scene
// files, so a load only records the scene asked for; the host builds it after the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene asked for and not built yet, or null.</summary>
        public static string requestedScene;

        public static void LoadScene(string sceneName)
        {
            requestedScene = sceneName;
        }

        public static void LoadSceneAsync(string sceneName)
        {
            requestedScene = sceneName;
        }
    }
}
