// Stand-in for Unity's UI components: they hold what the scripts set on them and draw nothing.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public void SetNativeSize() { }
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
    }

    public class InputField : Selectable
    {
        public Text textComponent;
        string value = "";

        /// <summary>What is typed in the field; it is shown in its text component.</summary>
        public string text
        {
            get { return value; }
            set { this.value = value; if (textComponent) textComponent.text = value; }
        }
    }

    public class Shadow : Behaviour
    {
        public Color effectColor;
    }
}
