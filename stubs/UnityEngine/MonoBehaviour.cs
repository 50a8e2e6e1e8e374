// Stand-in for the engine's MonoBehaviour, coroutines and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool enabledSent;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this };
			co.stack.Push(routine);
			if (destroyCalled || !gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				co.done = true;
				return co;
			}
			Engine.coroutines.Add(co);
			co.Step();
			return co;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.FindMethod(GetType(), methodName).Invoke(this, null));
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine == null) return;
			routine.done = true;
			Engine.coroutines.Remove(routine);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine co in Engine.coroutines.ToArray())
				if (co.owner == this && co.stack.Count > 0 && co.Bottom == routine) StopCoroutine(co);
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in Engine.coroutines.ToArray()) if (co.owner == this) StopCoroutine(co);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new InvokeCall { owner = this, method = methodName, due = Engine.time + time });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new InvokeCall { owner = this, method = methodName, due = Engine.time + time, rate = Math.Max(repeatRate, 0.0001f) });
		}

		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }

		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }

		public bool IsInvoking(string methodName) { return Engine.invokes.Exists(i => i.owner == this && i.method == methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		object waitingFor;
		float resumeAt;
		int resumeFrame;

		internal IEnumerator Bottom { get { IEnumerator last = null; foreach (IEnumerator e in stack) last = e; return last; } }

		internal bool Ready(bool endOfFrame)
		{
			if (waitingFor is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (waitingFor is Coroutine c) return c.done;
			if (waitingFor is WaitForSeconds) return Engine.time + 0.0001f >= resumeAt;
			return Engine.frame >= resumeFrame;
		}

		/// <summary>Runs the routine to its next yield and records what it waits for.</summary>
		internal void Step()
		{
			while (stack.Count > 0) {
				IEnumerator top = stack.Peek();
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception ex) {
					Engine.LogException(ex);
					Finish();
					return;
				}
				if (!more) { stack.Pop(); continue; }
				object current = top.Current;
				if (current is IEnumerator nested) { stack.Push(nested); continue; }
				waitingFor = current;
				if (current is WaitForSeconds w) resumeAt = Engine.time + w.seconds;
				resumeFrame = Engine.frame + 1;
				return;
			}
			Finish();
		}

		void Finish()
		{
			done = true;
			Engine.coroutines.Remove(this);
		}
	}
}
