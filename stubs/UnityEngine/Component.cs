// Stand-in for the Unity engine: UnityEngine.Component, with only the members the game's scripts call.
namespace UnityEngine
{
    using System;
    using System.Globalization;
    using System.Reflection;

    public class Component : Object
    {
        public GameObject gameObject { get; private set; }

        public Transform transform
        {
            get
            {
                return gameObject.transform;
            }
        }

        internal virtual void attach(GameObject owner)
        {
            gameObject = owner;
            owner.components.Add(this);
        }

        internal void cloneInto(GameObject owner)
        {
            ((Component)MemberwiseClone()).attach(owner);
        }

        /// <summary>
        /// Calls an engine message by name, as Unity finds Awake, Update or OnMouseDown on a script;
        /// a string value is read as the parameter's type, as the Animator passes an event's value.
        /// </summary>
        internal object call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return null;
            }
            ParameterInfo[] parameters = method.GetParameters();
            if (parameters.Length == 0)
            {
                return method.Invoke(this, null);
            }
            Type type = parameters[0].ParameterType;
            if (value is string text && type != typeof(string))
            {
                value = type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            return method.Invoke(this, new[] { value });
        }
    }
}
