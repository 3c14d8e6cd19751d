// Stand-in for Unity's coroutine types (Unity is not available here): Coroutine, yield instructions and AsyncOperation, resumed by Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    // Unity runs these as nested enumerators: MoveNext is asked once per frame until keepWaiting is false.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }

    // Scene loads stop at progress 0.9 while allowSceneActivation is false (see Engine's scene queue).
    public class AsyncOperation : YieldInstruction
    {
        internal float prog;
        internal bool done;
        internal bool isLoad;
        internal int buildIndex;
        internal SceneManagement.LoadSceneMode mode;
        internal SceneManagement.SceneData unload;

        public float progress => prog;
        public bool isDone => done;
        public bool allowSceneActivation { get; set; } = true;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object wait;
        int waitFrame;
        double resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; root = routine; stack.Push(routine); }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }

        // Advances until the next yield that has to wait; a yielded IEnumerator runs nested.
        internal void Run()
        {
            while (!done)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Engine.LogException(e); Stop(); return; }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Stop(); return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                wait = y;
                waitFrame = Time.frameCount;
                if (y is WaitForSeconds w) resumeAt = Time.t + w.seconds;
                return;
            }
        }

        // Everything but WaitForEndOfFrame resumes in a later frame than the one it yielded in.
        internal bool Ready(bool endOfFrame)
        {
            if (done) return false;
            if (wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || Time.frameCount <= waitFrame) return false;
            const double eps = 1e-6;
            switch (wait)
            {
                case WaitForSeconds _: return Time.t + eps >= resumeAt;
                case AsyncOperation a: return a.isDone;
                case Coroutine c: return c.done;
                default: return true;
            }
        }
    }
}
