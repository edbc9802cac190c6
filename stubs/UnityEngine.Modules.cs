// Stand-in for the Unity engine's UI, scene and event modules (UnityEngine.UI,
// UnityEngine.SceneManagement, UnityEngine.Events): not Unity, only what the scripts use.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Builds the scene that the host registered under this name with Engine.Register.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.Load(sceneName);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
