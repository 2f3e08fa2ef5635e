/*
 * Keeps a set of callbacks in the order they were added. A linked list holds that order for Call,
 * and a dictionary maps each delegate to its list node, so duplicates are skipped and removal
 * needs no search.
 */
using System;
using System.Collections.Generic;

namespace TMPro
{
    public class FastAction
    {
        private LinkedList<Action> delegates = new LinkedList<Action>();

        private Dictionary<Action, LinkedListNode<Action>> lookup = new Dictionary<Action, LinkedListNode<Action>>();
        public void Add(Action rhs)
        {
            // Adding a delegate that is already present does nothing, so each one runs once per
            // Call.
            if (this.lookup.ContainsKey(rhs))
            {
                return;
            }
            this.lookup[rhs] = this.delegates.AddLast(rhs);
        }


        public void Remove(Action rhs)
        {
            LinkedListNode<Action> node;
            // Removing a delegate that was never added does nothing.
            if (this.lookup.TryGetValue(rhs, out node))
            {
                this.lookup.Remove(rhs);
                this.delegates.Remove(node);
            }
        }

        public void Call()
        {
            LinkedListNode<Action> node = this.delegates.First;
            while (node != null)
            {
                node.Value();
                node = node.Next;
            }
        }
    }

}
