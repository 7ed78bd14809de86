// Stand-in for the Unity engine's scene manager: scenes are the ones that the host registers.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>The load happens at the end of the frame, as in the engine.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingLoad = sceneName;
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingLoad = Engine.SceneName(sceneBuildIndex);
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.sceneIndex, name = Engine.sceneName };
    }
}
