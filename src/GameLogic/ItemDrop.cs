namespace GameLogic
{
    using System;
    using GameEventSystem;
    using UnityEngine;

    /// <summary>
    /// A falling item: the player taps it away, and it sends touchedGroundEvent when it reaches the
    /// ground. The fall itself is the engine's physics.
    /// </summary>
    public class ItemDrop : MonoBehaviour
    {
        public event Action<ItemDrop> onItemDestroyed;

        public SimpleEvent touchedGroundEvent = SimpleEvent.BOMB_TOUCHED_GROUND;
        public string groundTag = "Ground";

        private void OnTriggerEnter2D(Collider2D other)
        {
            if (other.gameObject.tag == groundTag)
            {
                EventManager.Send(touchedGroundEvent);
            }
        }

        //the player's tap
        private void OnMouseDown()
        {
            EventManager.Send(SimpleEvent.ITEM_DESTROYED);
            onItemDestroyed?.Invoke(this);
            Destroy(gameObject);
        }

        /// <summary>
        /// Used by DropItemManager when it clears the items: neither scores nor raises onItemDestroyed.
        /// </summary>
        public void cleanupManagerDestruction()
        {
            Destroy(gameObject);
        }
    }
}
