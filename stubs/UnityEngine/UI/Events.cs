// Stand-in for UnityEngine.Events (Unity is not available here): UnityAction and UnityEvent with runtime listeners,
// and the persistent (inspector-wired) calls that Instantiate copies.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    // Listeners added at run time are not serialized: a clone made by Instantiate starts without them.
    // Calls wired in the inspector are serialized with the event: Instantiate copies them, pointed at
    // the clone's objects when their target lies inside the cloned hierarchy. They run before runtime listeners.
    [System.Serializable]
    public abstract class UnityEventBase
    {
        [System.Serializable]
        internal class PersistentCall
        {
            internal Object target;
            internal System.Reflection.MethodInfo method;
        }

        internal List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        internal void InvokePersistent()
        {
            foreach (var call in m_PersistentCalls.ToArray())
                if (call.target != null) ((UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), call.target, call.method))();
        }
    }

    // The editor's way of wiring an event as a scene's or prefab's inspector does (host only):
    // a parameterless method of a UnityEngine.Object, whatever the event's argument.
    public static class UnityEventTools
    {
        public static void AddPersistentListener(UnityEventBase ev, UnityAction call)
        {
            if (!(call.Target is Object target)) throw new System.ArgumentException("A persistent listener must be a method of a UnityEngine.Object.");
            ev.m_PersistentCalls.Add(new UnityEventBase.PersistentCall { target = target, method = call.Method });
        }
    }

    [System.Serializable]
    public class UnityEvent : UnityEventBase
    {
        [System.NonSerialized] List<UnityAction> m_Calls;

        public void AddListener(UnityAction call) => (m_Calls ??= new List<UnityAction>()).Add(call);

        // A listener added or removed during the call takes effect from the next Invoke.
        public void Invoke()
        {
            InvokePersistent();
            if (m_Calls == null) return;
            foreach (UnityAction call in m_Calls.ToArray()) call();
        }
    }

    [System.Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        [System.NonSerialized] List<UnityAction<T0>> m_Calls;

        public void AddListener(UnityAction<T0> call) => (m_Calls ??= new List<UnityAction<T0>>()).Add(call);
        public void RemoveListener(UnityAction<T0> call) => m_Calls?.Remove(call);

        public void Invoke(T0 arg0)
        {
            InvokePersistent();
            if (m_Calls == null) return;
            foreach (UnityAction<T0> call in m_Calls.ToArray()) call(arg0);
        }
    }
}
