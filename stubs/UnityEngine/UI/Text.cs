// Stand-in for the Unity engine: UnityEngine.UI.Text; the host prints the texts that are shown.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }
}
