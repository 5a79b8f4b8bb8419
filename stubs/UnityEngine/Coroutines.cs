// Part of the stand-in for the Unity engine: coroutines with their yield instructions, and
// MonoBehaviour.Invoke, both driven by the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext() { return keepWaiting; }

        public void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float m_WaitUntil;

        public WaitForSecondsRealtime(float time)
        {
            m_WaitUntil = Time.realtimeSinceStartup + time;
        }

        public override bool keepWaiting { get { return Time.realtimeSinceStartup < m_WaitUntil; } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait
        {
            NextFrame,
            Seconds,
            EndOfFrame,
            Routine,
            Custom,
            Operation
        }

        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Root;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        internal Wait m_Wait;
        internal double m_Until;
        internal object m_WaitOn;
        internal int m_YieldFrame;

        internal Coroutine() { }
    }

    internal static class Coroutines
    {
        static readonly List<Coroutine> s_Running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (owner.m_Destroyed || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.m_Owner = owner;
            co.m_Root = routine;
            co.m_MethodName = methodName;
            co.m_Stack.Push(routine);
            s_Running.Add(co);
            Step(co);
            return co;
        }

        // Runs the coroutine up to its next yield (nested IEnumerators run as part of it).
        static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop(co);
                    return;
                }
                if (co.m_Done) return;
                if (!more)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0)
                    {
                        co.m_Done = true;
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator && !(y is CustomYieldInstruction))
                {
                    co.m_Stack.Push((IEnumerator)y);
                    continue;
                }
                SetWait(co, y);
                return;
            }
        }

        static void SetWait(Coroutine co, object y)
        {
            co.m_YieldFrame = Time.frameCount;
            co.m_WaitOn = y;
            if (y is WaitForSeconds)
            {
                co.m_Wait = Coroutine.Wait.Seconds;
                co.m_Until = Time.s_Time + ((WaitForSeconds)y).m_Seconds;
            }
            else if (y is WaitForEndOfFrame) co.m_Wait = Coroutine.Wait.EndOfFrame;
            else if (y is Coroutine) co.m_Wait = Coroutine.Wait.Routine;
            else if (y is CustomYieldInstruction) co.m_Wait = Coroutine.Wait.Custom;
            else if (y is AsyncOperation) co.m_Wait = Coroutine.Wait.Operation;
            else co.m_Wait = Coroutine.Wait.NextFrame;
        }

        static bool Ready(Coroutine co, Coroutine.Wait phase)
        {
            if (phase == Coroutine.Wait.EndOfFrame) return co.m_Wait == Coroutine.Wait.EndOfFrame;
            if (co.m_YieldFrame >= Time.frameCount) return false;
            switch (co.m_Wait)
            {
                case Coroutine.Wait.NextFrame:
                    return true;
                case Coroutine.Wait.Seconds:
                    return Time.s_Time >= co.m_Until - 1e-7;
                case Coroutine.Wait.Routine:
                    return ((Coroutine)co.m_WaitOn).m_Done;
                case Coroutine.Wait.Custom:
                    return !((CustomYieldInstruction)co.m_WaitOn).keepWaiting;
                case Coroutine.Wait.Operation:
                    return ((AsyncOperation)co.m_WaitOn).isDone;
                default:
                    return false;
            }
        }

        // Resumes the coroutines whose wait is over: after Update (phase NextFrame) or at the end
        // of the frame (EndOfFrame).
        internal static void Resume(Coroutine.Wait phase)
        {
            foreach (Coroutine co in s_Running.ToArray())
            {
                if (co.m_Done) continue;
                bool ready;
                try
                {
                    ready = Ready(co, phase);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop(co);
                    continue;
                }
                if (ready) Step(co);
            }
            s_Running.RemoveAll(c => c.m_Done);
        }

        internal static void Stop(Coroutine co)
        {
            co.m_Done = true;
            co.m_Stack.Clear();
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_Running)
            {
                if (ReferenceEquals(co.m_Owner, owner)) Stop(co);
            }
        }

        internal static void StopByName(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine co in s_Running)
            {
                if (ReferenceEquals(co.m_Owner, owner) && co.m_MethodName == methodName) Stop(co);
            }
        }

        internal static void StopByRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in s_Running)
            {
                if (ReferenceEquals(co.m_Owner, owner) && ReferenceEquals(co.m_Root, routine)) Stop(co);
            }
        }

        internal static void Clear()
        {
            foreach (Coroutine co in s_Running) Stop(co);
            s_Running.Clear();
        }
    }

    internal static class Invokes
    {
        sealed class Entry
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public bool cancelled;
        }

        static readonly List<Entry> s_Entries = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string method, float delay)
        {
            Entry e = new Entry();
            e.owner = owner;
            e.method = method;
            e.due = Time.s_Time + delay;
            s_Entries.Add(e);
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            foreach (Entry e in s_Entries)
            {
                if (ReferenceEquals(e.owner, owner) && (method == null || e.method == method)) e.cancelled = true;
            }
        }

        // Calls the invokes that are due.
        internal static void Run()
        {
            foreach (Entry e in s_Entries.ToArray())
            {
                if (e.cancelled || e.due > Time.s_Time + 1e-7) continue;
                if (e.owner.m_Destroyed)
                {
                    e.cancelled = true;
                    continue;
                }
                e.cancelled = true;
                MethodInfo m = Messages.Find(e.owner.GetType(), e.method, 0);
                if (m == null)
                {
                    Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                    e.cancelled = true;
                    continue;
                }
                Messages.Invoke(m, e.owner, null);
            }
            s_Entries.RemoveAll(x => x.cancelled);
        }

        internal static void Clear()
        {
            s_Entries.Clear();
        }
    }
}
