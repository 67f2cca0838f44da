// Stand-in for Unity's engine (not Unity itself): the UI components the HUD and menu use.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount = 1;
    }
}
