// Stand-in for the Unity engine's UnityAction.
namespace UnityEngine.Events
{
	public delegate void UnityAction();
}
