// Stand-in for the Unity engine's UI components: texts, filled images and a scroll view.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
        public override string Describe() => "text \"" + text + "\"" + (color.Equals(Color.white) ? "" : " in " + color);
    }

    public class Image : Behaviour
    {
        float fill = 1;
        /// <summary>Clamped to 0..1 as in the engine, so a bar that keeps filling reaches exactly 1.</summary>
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
        public override string Describe() => "fill " + fill.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + (enabled ? "" : ", hidden");
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content;
    }
}
