namespace Tutorial
{
    using System;
    using UnityEngine;

    /// <summary>
    /// Raises OnPointerDownEvent with the position when the mouse button or a touch goes down.
    /// </summary>
    public class PointerHandler : MonoBehaviour
    {
        public event Action<Vector3> OnPointerDownEvent;

        private void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                OnPointerDownEvent?.Invoke(Input.mousePosition);
            }
        }
    }
}
