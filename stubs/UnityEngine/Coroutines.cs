// Part of the stand-in for the Unity engine: what a coroutine can wait for (YieldInstruction,
// WaitForSeconds, WaitForEndOfFrame, Coroutine, AsyncOperation). The host's frame loop runs them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class YieldInstruction
	{
	}

	public sealed partial class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed partial class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed partial class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal readonly IEnumerator Root;
		internal bool finished;
		internal object waitFor;
		internal int frameSet;
		internal float resumeTime;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.methodName = methodName;
			Root = routine;
			stack.Push(routine);
		}
	}

	public partial class AsyncOperation : YieldInstruction
	{
	}
}
