// Stand-in for the Unity engine's Coroutine: a running IEnumerator that yields null or WaitForSeconds.
using System.Collections;

namespace UnityEngine
{
	public class Coroutine
	{
		internal readonly MonoBehaviour owner;
		private readonly IEnumerator routine;
		internal float resumeAt;
		internal int steppedInFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		// Runs to the next yield; null waits for the next frame, WaitForSeconds for scaled time.
		internal void Step()
		{
			steppedInFrame = Time.frameCount;
			if (!routine.MoveNext())
			{
				Host.coroutines.Remove(this);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = wait != null ? Time.time + wait.seconds : Time.time;
		}
	}
}
