// Stand-in for the Unity engine: UnityEngine.Object, with only the members the game's scripts call.
namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Copies the component's GameObject with all its components; an active copy is awoken at once.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            Component component = original as Component;
            GameObject copy = component.gameObject.copy();
            return (T)(Object)copy.components[component.gameObject.components.IndexOf(component)];
        }

        /// <summary>
        /// Takes the object, and a GameObject's components, out of the frames.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                gameObject.components.ForEach(component => component.destroyed = true);
            }
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
