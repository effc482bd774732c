// Stand-in for the Unity engine: UnityEngine.Collider2D; the host reports its touches.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }
}
