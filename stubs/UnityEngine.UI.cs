// Stand-in for Unity's UI library (UnityEngine.UI): the widgets that src/ reads and writes, nothing drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public Image image = new();
    }
}
