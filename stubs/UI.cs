// Stand-in for the Unity engine's UI (not Unity): the image and text fields the scripts set.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
