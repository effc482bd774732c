// Stand-in for the Unity engine: UnityEngine.SerializeField, which lets a scene set a private field.
namespace UnityEngine
{
    public class SerializeField : System.Attribute
    {
    }
}
