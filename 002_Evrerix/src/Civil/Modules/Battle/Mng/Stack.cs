/*
 * Wraps the generic Stack<Component>, hiding each object as it goes in and showing it again as it
 * comes out. Pop and Dispose both drop entries whose objects were destroyed while pooled.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Civil.Modules.Battle.Mng
{
    /// <summary>
    /// A pool of hidden objects for reuse, the last put back coming out first; Dispose destroys what is left.
    /// </summary>
    public class Stack
    {
        private readonly Stack<Component> items = new Stack<Component>();

        public bool HasItem
        {
            get { return items.Count > 0; }
        }

        public void Push(Component item)
        {
            // A null item is not pooled.
            if (item == null)
                return;
            item.gameObject.SetActive(false);
            items.Push(item);
        }

        public Component Pop()
        {
            while (items.Count > 0)
            {
                Component item = items.Pop();
                // Unity's == null is also true for a destroyed object, so such entries are
                // skipped; null is returned only once the pool runs empty.
                if (item != null)
                {
                    item.gameObject.SetActive(true);
                    return item;
                }
            }
            return null;
        }

        public void Dispose()
        {
            while (items.Count > 0)
            {
                Component item = items.Pop();
                // Destroys the whole GameObject, not only the pooled component.
                if (item != null)
                    Object.Destroy(item.gameObject);
            }
        }
    }
}
