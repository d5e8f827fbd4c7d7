// Stand-in for Unity's UI package (namespace UnityEngine.UI): the state of the widgets that src/
// reads and writes; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public float fillAmount = 1;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
