// Stand-in for the Unity engine: the two UI components that the game writes to.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Font font;
        public TextAnchor alignment;
    }

    public class Image : Component { public Sprite sprite; }
}
