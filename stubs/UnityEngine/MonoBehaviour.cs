// Stand-in for the Unity engine: MonoBehaviour, the base of the game's scripts, with coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enabledState;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs the routine up to its first yield now, then steps it once a frame after Update.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                // A null routine is logged and gives null here, unlike Unity, which throws a
                // NullReferenceException.
                Debug.LogError("StartCoroutine: routine is null");
                return null;
            }
            if (ReferenceEquals(go, null) || destroyed || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Advance();
            return co;
        }

        /// <summary>Starts the coroutine method of that name (any visibility, no parameters).</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName, 0);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started: no such coroutine method on " + GetType().Name);
                return null;
            }
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        internal void StopCoroutines()
        {
            foreach (Coroutine co in coroutines) co.done = true;
            coroutines.Clear();
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A running coroutine. What it last yielded decides when it resumes: null = next frame,
    /// WaitForSeconds = after that much game time, WWW = when done, Coroutine or IEnumerator = when that one ends.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        object waitFor;
        float resumeAt;
        int yieldFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Step()
        {
            if (!done && Ready()) Advance();
        }

        bool Ready()
        {
            if (waitFor == null) return Time.frame > yieldFrame;
            if (waitFor is WaitForSeconds) return Time.time >= resumeAt;
            var www = waitFor as WWW;
            if (www != null) return www.isDone;
            var co = waitFor as Coroutine;
            if (co != null) return co.done;
            return true;
        }

        internal void Advance()
        {
            waitFor = null;
            yieldFrame = Time.frame;
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (System.Exception e)
            {
                Debug.LogError(e.ToString());
                more = false;
            }
            if (!more)
            {
                done = true;
                return;
            }
            object current = routine.Current;
            var wait = current as WaitForSeconds;
            if (wait != null) resumeAt = Time.time + wait.seconds;
            var nested = current as IEnumerator;
            if (nested != null) current = owner.StartCoroutine(nested);
            waitFor = current;
        }
    }
}
