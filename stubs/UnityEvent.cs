/*
 * Keeps only listeners added at runtime; Unity's UnityEvent also invokes persistent ones set in
 * the inspector.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    // Stand-in for UnityEngine.Events.UnityEvent: what a listener throws is printed and the others still run.
    public class UnityEvent
    {
        private readonly List<Action> listeners = new();

        public void AddListener(Action call)
        {
            listeners.Add(call);
        }

        public void RemoveListener(Action call)
        {
            listeners.Remove(call);
        }

        public void Invoke()
        {
            foreach (Action listener in listeners.ToArray())
            {
                try
                {
                    listener();
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception);
                }
            }
        }
    }
}
