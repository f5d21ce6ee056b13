// Stand-in for the Unity engine's UI (UnityEngine.UI): Text, Image, Button and Toggle as plain components.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        /// <summary>Nothing is drawn here, so the size is left as it is.</summary>
        public void SetNativeSize()
        {
        }
    }

    public class Button : Behaviour
    {
    }

    public class Toggle : Behaviour
    {
        public bool isOn = true;
    }
}
