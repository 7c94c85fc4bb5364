// Stand-in for Unity's UI components (UnityEngine.UI): they keep what the scripts set; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = value < 0 ? 0 : value > 1 ? 1 : value; }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}
