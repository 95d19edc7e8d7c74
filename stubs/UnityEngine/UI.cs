// A stand-in for the parts of Unity's UI that the game's scripts call; it is not Unity.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        /// <summary>The Image of the button's own object.</summary>
        public Image image
        {
            get { return GetComponent<Image>(); }
        }
    }
}
