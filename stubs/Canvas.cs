// Stand-in for the Unity engine's Canvas: its drawing order only.
namespace UnityEngine
{
	public class Canvas : Behaviour
	{
		public int sortingOrder;
	}
}
