// Stand-in for UnityEngine.Events (Unity is not available here): UnityAction and UnityEvent with runtime listeners.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    // Listeners added at run time are not serialized: a clone made by Instantiate starts without them.
    [System.Serializable]
    public class UnityEvent
    {
        [System.NonSerialized] List<UnityAction> m_Calls;

        public void AddListener(UnityAction call) => (m_Calls ??= new List<UnityAction>()).Add(call);
        public void RemoveListener(UnityAction call) => m_Calls?.Remove(call);

        // A listener added or removed during the call takes effect from the next Invoke.
        public void Invoke()
        {
            if (m_Calls == null) return;
            foreach (UnityAction call in m_Calls.ToArray()) call();
        }
    }

    [System.Serializable]
    public class UnityEvent<T0>
    {
        [System.NonSerialized] List<UnityAction<T0>> m_Calls;

        public void AddListener(UnityAction<T0> call) => (m_Calls ??= new List<UnityAction<T0>>()).Add(call);
        public void RemoveListener(UnityAction<T0> call) => m_Calls?.Remove(call);

        public void Invoke(T0 arg0)
        {
            if (m_Calls == null) return;
            foreach (UnityAction<T0> call in m_Calls.ToArray()) call(arg0);
        }
    }
}
