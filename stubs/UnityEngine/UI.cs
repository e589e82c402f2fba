// Stand-in for the Unity engine: the UI components the scripts use, as plain values.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Image : Behaviour
    {
        public Color color;
    }

    public class Button : Behaviour { }

    public class CanvasScaler : Behaviour
    {
        public Vector2 referenceResolution;
    }
}
