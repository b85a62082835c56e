// Stand-in for the Unity engine's RectTransform: a UI element's transform with its offsets.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public Vector2 offsetMin;
		public Vector2 offsetMax;
	}
}
