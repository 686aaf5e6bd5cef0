// Stand-in for UnityEngine.Events (not Unity's code): listeners wired as a scene file wires them stay
// with a copy made by Instantiate; those added at run time do not.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> persistent = new List<UnityAction>();
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        /// <summary>For the host: a listener as the scene file holds it.</summary>
        public void AddPersistentListener(UnityAction call) => persistent.Add(call);

        public void Invoke()
        {
            foreach (var call in persistent.ToArray())
            {
                call();
            }
            foreach (var call in listeners.ToArray())
            {
                call();
            }
        }

        internal UnityEvent CopyPersistent()
        {
            var copy = new UnityEvent();
            copy.persistent.AddRange(persistent);
            return copy;
        }
    }
}
