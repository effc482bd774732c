// Stand-in for the Unity engine: UnityEngine.SpriteRenderer; it draws nothing.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Color color = new Color(1, 1, 1, 1);
    }
}
