// Stand-in for the Unity engine's scene manager, its UI package and its text package, which
// can't run here, with only the members that the game's scripts call.
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The scene loads at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestScene(sceneBuildIndex);

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        string shown;

        public string text
        {
            get => shown;
            set { shown = value; Engine.Emit($"{gameObject.name} text: {value}"); }
        }
    }

    public class Image : MonoBehaviour
    {
        Sprite shown;

        public Sprite sprite
        {
            get => shown;
            set { shown = value; Engine.Emit($"{gameObject.name} sprite: {value?.name}"); }
        }
    }
}

namespace TMPro
{
    public class TMP_Text : MonoBehaviour
    {
        string shown;

        public string text
        {
            get => shown;
            set { shown = value; Engine.Emit($"{gameObject.name} text: {value}"); }
        }
    }
}
