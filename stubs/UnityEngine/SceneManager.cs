// Stand-in for the Unity engine: scene loading, done by the host at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => LoadScene(Engine.names.IndexOf(sceneName));

        public static void LoadScene(int sceneBuildIndex) => Engine.next = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene, name = Engine.names[Engine.scene] };
    }
}
