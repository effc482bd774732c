/*
 * Spawns drop item prefabs. The one-argument overload picks a random x across the collider's width
 * at the collider's y, then defers to the positioned overload, which manual drops also call
 * directly.
 */
namespace GameLogic
{
    using System;
    using UnityEngine;

    public class DropItemSpawner : MonoBehaviour
    {
        [Serializable]
        public struct References
        {
            public BoxCollider2D collider;
        }

        public float bombZDepth;

        public References refs;

        // This method calculates a random X position along the area-spawn
        // height is fixed, so it's calculated only once.
        public ItemDrop instantiate(DropItemManager.ItemConfiguration item)
        {
            Vector3 position = Vector3.zero;
            // Starts at the collider's centre x, moves back by half its width, and adds a random
            // distance of up to the full width. With x = 0 and size.x = 6, the result lies between
            // -3 and 3.
            position.x = refs.collider.transform.position.x - (refs.collider.size.x / 2)
                 + UnityEngine.Random.Range(0f, refs.collider.size.x);
            position.y = refs.collider.transform.position.y;
            return instantiate(item, position);
        }

        public ItemDrop instantiate(DropItemManager.ItemConfiguration item, Vector3 position)
        {
            // Any z in the caller's position, manual drops included, is replaced, so every item
            // sits at this one depth.
            position.z = bombZDepth;
            ItemDrop instantiatedItem = Instantiate(item.itemPrefab);
            instantiatedItem.transform.position = position;
            if (item.rotateAutomatically)
            {
                instantiatedItem.transform.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(0f, 360f));
            }
            return instantiatedItem;
        }
    }
}
