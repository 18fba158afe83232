// Stand-in for Unity's coroutines and Invoke (outside code, not rebuilt): YieldInstruction, WaitForSeconds (scaled
// time), WaitForFixedUpdate, Coroutine, AsyncOperation, and the part of the frame loop that resumes them.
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
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// In this stub, progress is only 0 or 1 and jumps when isDone turns true; Unity reports
        /// values in between while the operation runs.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string method;
        internal IEnumerator top;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal int frame;      // the frame it last yielded in: it resumes in a later one
        internal double wake;    // WaitForSeconds: the scaled time it resumes at
        internal object waitOn;  // WWW, AsyncOperation or Coroutine it waits for

        internal bool Ready => frame < Host.frame && waitOn switch
        {
            WWW w => w.isDone,
            AsyncOperation a => a.isDone,
            Coroutine c => c.done,
            _ => Host.time + 1e-6 >= wake,
        };

        internal void Step()
        {
            while (!done)
            {
                var e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (System.Exception x) { Host.Exception(x); done = true; return; }
                if (done) return;
                if (!more) { stack.Pop(); done = stack.Count == 0; continue; }
                var y = e.Current;
                frame = Host.frame; wake = 0; waitOn = null;
                // WaitForFixedUpdate has no case of its own here, so it is waited on like a yield
                // of null and resumes on the first pass over the routines in a later frame; Unity
                // resumes it after the next FixedUpdate instead.
                if (y is WaitForSeconds s) wake = Host.time + s.seconds;
                else if (y is WWW || y is AsyncOperation || y is Coroutine) waitOn = y;
                else if (y is IEnumerator n) { stack.Push(n); continue; }
                return;
            }
        }
    }

    public static partial class Host
    {
        internal sealed class Invocation { internal MonoBehaviour mb; internal string name; internal double due; internal float rate; internal long seq; }
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        static long invokeSeq;

        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate) =>
            invokes.Add(new Invocation { mb = mb, name = name, due = Host.time + time, rate = rate, seq = ++invokeSeq });

        internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (!mb.go.activeInHierarchy || mb.destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = mb, method = method, top = routine, frame = frame };
            c.stack.Push(routine);
            routines.Add(c);
            c.Step();
            return c;
        }

        static void RunInvokes()
        {
            var due = invokes.FindAll(i => i.due <= time + 1e-6);
            due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.seq.CompareTo(b.seq));
            foreach (var i in due)
            {
                if (!invokes.Contains(i)) continue; // cancelled by an earlier one
                if (i.rate > 0 && !i.mb.destroyed) i.due += i.rate; else invokes.Remove(i);
                if (i.mb.destroyed) continue;
                var m = Method(i.mb.GetType(), i.name, false);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.mb.GetType().Name + "." + i.name + " couldn't be called.");
                else Message(i.mb, m, NoArg);
            }
        }

        static void RunRoutines()
        {
            foreach (var c in routines.ToArray()) if (!c.done && c.Ready) c.Step();
            routines.RemoveAll(c => c.done);
        }
    }
}
