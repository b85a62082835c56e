// Part of the engine stand-in: a pending Invoke or InvokeRepeating call.
namespace UnityEngine
{
	internal class Invocation
	{
		internal readonly MonoBehaviour owner;
		internal readonly string methodName;
		internal float at;
		internal readonly float repeatRate;

		internal Invocation(MonoBehaviour owner, string methodName, float at, float repeatRate)
		{
			this.owner = owner;
			this.methodName = methodName;
			this.at = at;
			this.repeatRate = repeatRate;
		}
	}
}
