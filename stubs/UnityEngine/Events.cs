// Stand-in for the Unity engine: UnityEvent and UnityAction.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }

        /// <summary>
        /// Unity's UnityEvent has no Remap: this returns a copy with each listener mapped.
        /// </summary>
        internal UnityEvent Remap(Func<UnityAction, UnityAction> map)
        {
            UnityEvent copy = new UnityEvent();
            foreach (UnityAction call in listeners) copy.listeners.Add(map(call));
            return copy;
        }
    }
}
