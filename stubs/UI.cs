// Stand-in for the Unity engine's UI: Text, Image, InputField and Button hold what they show.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1);
        float fill = 1;
        public float fillAmount { get => fill; set => fill = System.Math.Clamp(value, 0f, 1f); }
    }

    public class InputField : Behaviour
    {
        string value = "";
        public string text { get => value; set => this.value = value ?? ""; }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
