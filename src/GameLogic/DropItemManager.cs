namespace GameLogic
{
    using GameEventSystem;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class DropItemManager : MonoBehaviour
    {
        /// <summary>
        /// Repeating Item Drop Logic
        /// </summary>
        [SerializeField]
        private float m_minInterval;

        private float m_minIntervalLimit;

        [SerializeField]
        private float m_maxInterval = 5;

        private float m_maxIntervalLimit = 5;

        [Serializable]
        //Utility struct to contain the individual prefabs similarly to the GameRuntimePrefs struct
        public class ItemConfiguration
        {
            public DropItemType type;
            public bool rotateAutomatically;
            public ItemDrop itemPrefab;
            public float weight;
        }

        [Serializable]
        public struct References
        {
            public DropItemSpawner itemSpawner;
        }

        public References refs;

        public ItemConfiguration[] itemDropTypes;

        private List<ItemDrop> mActiveItems;

        private float mItemsWeightSum;

        /// <summary>
        /// Turns weights into running totals; weights 1, 3, 6 become 1, 4, 10 with a sum of 10. It
        /// runs once in Start, since a second run would add the totals again.
        /// </summary>
        private void switchItemWeightsToCumulative()
        {
            mItemsWeightSum = 0;
            for (int a = 0; a < itemDropTypes.Length; ++a)
            {
                mItemsWeightSum += itemDropTypes[a].weight;
                itemDropTypes[a].weight = mItemsWeightSum;
            }
        }

        private void Start()
        {
            switchItemWeightsToCumulative();
            mActiveItems = new List<ItemDrop>();
            EventManager.Connect(SimpleEvent.ON_GAME_START, onGameStart);
            EventManager.Connect(SimpleEvent.GAME_OVER, onGameOver);
            EventManager.Connect(SimpleEvent.ON_GAME_OVER_TAP, onGameOverTap);
            EventManager.Connect<OnDifficultyChange>(onDifficultyChange);
        }

        private void onDifficultyChange(OnDifficultyChange data)
        {
            m_minInterval = data.dropTimeMin;
            m_maxInterval = data.dropTimeMax;
        }

        private void onGameOver()
        {
            StopAllCoroutines();
        }

        private void onGameOverTap()
        {
            removeAllItems();
        }

        /// <summary>
        /// Clears items left from the last run before the drop loop starts.
        /// </summary>
        private void onGameStart()
        {
            removeAllItems();
            StartCoroutine(ItemDropLoop());
        }

        //removing all items (bombs, oil barrels, etc.) from the scene
        //preferably with some particle feedback
        private void removeAllItems()
        {
            foreach (ItemDrop item in mActiveItems)
            {
                if (item == null)
                    continue;

                item.cleanupManagerDestruction();
            }
            mActiveItems.Clear();
        }

        //One main part of our Drop Managers :
        //the actual dropping timer which will instantiate an item at random intervals
        private IEnumerator ItemDropLoop()
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(m_minInterval, m_maxInterval));
            while (true)
            {
                ItemDrop instantiatedItem = refs.itemSpawner.instantiate(getRandomItem());
                registerItem(instantiatedItem);
                yield return new WaitForSeconds(UnityEngine.Random.Range(m_minInterval, m_maxInterval));
            }
        }

        private void registerItem(ItemDrop item)
        {
            item.onItemDestroyed += onBombDestroyed;
            mActiveItems.Add(item);
        }

        /// <summary>
        /// Picks the first entry whose running total is above r; with totals 1, 4, 10 a draw of 2.5
        /// gives the second item.
        /// </summary>
        private ItemConfiguration getRandomItem()
        {
            float r = UnityEngine.Random.Range(0, mItemsWeightSum);
            for (int a = 0; a < itemDropTypes.Length; ++a)
            {
                if (r < itemDropTypes[a].weight)
                {
                    return itemDropTypes[a];
                }
            }
            return itemDropTypes[0];
        }

        //Internal event to remove the bombs from the list of active bombs
        //This way the external onGameOver and onGameOverTap events
        //won't try to call methods on a null obj
        private void onBombDestroyed(ItemDrop itemBeingDestroyed)
        {
            // Keeps the list free of destroyed items so cleanup does not reach them.
            mActiveItems.Remove(itemBeingDestroyed);
        }

        //This is public and the ony one used by the tutorial
        public void manualItemDrop(DropItemType type, Vector3 position)
        {
            ItemConfiguration config = getItemByType(type);
            ItemDrop instantiatedItem = refs.itemSpawner.instantiate(config, position);
            registerItem(instantiatedItem);
        }

        //checks the type of the item and returns the appropriate prefab
        private ItemConfiguration getItemByType(DropItemType type)
        {
            ItemConfiguration config = itemDropTypes[0];
            for (int a = 0; a < itemDropTypes.Length; ++a)
            {
                if (itemDropTypes[a].type == type)
                {
                    config = itemDropTypes[a];
                    break;
                }
            }
            return config;
        }
    }
}
