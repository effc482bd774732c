namespace Example
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// The host's physics on an item prefab, as a Rigidbody2D would be: every copy made of the prefab
    /// registers here, so the host knows which items are falling, oldest first.
    /// </summary>
    public class FallingBody : MonoBehaviour
    {
        public static readonly List<FallingBody> all = new List<FallingBody>();

        private void Awake()
        {
            all.Add(this);
        }
    }
}
