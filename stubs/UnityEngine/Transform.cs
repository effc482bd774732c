// Stand-in for the Unity engine: UnityEngine.Transform; positions are kept in world space.
namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        public Transform parent { get; private set; }

        public Vector3 eulerAngles
        {
            get
            {
                return rotation.eulerAngles;
            }
            set
            {
                rotation = Quaternion.Euler(value.x, value.y, value.z);
            }
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            // worldPositionStays is ignored; in Unity, false keeps the local position instead.
            this.parent = parent;
        }
    }
}
