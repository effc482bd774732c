// Stand-in for the Unity engine: UnityEngine.GameObject, with only the members the game's scripts call.
namespace UnityEngine
{
    using System.Collections.Generic;

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        private bool mActive = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public bool activeInHierarchy
        {
            get
            {
                return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            mActive = value;
        }

        /// <summary>
        /// Added as a scene's objects are: Awake waits for the next frame, once the fields are set.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.attach(this);
            return component;
        }

        /// <summary>
        /// Calls the method of that name, private ones too, on every component that has one.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                component.call(methodName, value);
            }
        }

        internal GameObject copy()
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag, mActive = mActive };
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            for (int a = 1; a < components.Count; ++a)
            {
                components[a].cloneInto(copy);
            }
            if (copy.activeInHierarchy)
            {
                copy.components.ForEach(component => (component as MonoBehaviour)?.awake());
            }
            return copy;
        }
    }
}
