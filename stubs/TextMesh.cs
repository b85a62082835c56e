// Stand-in for the Unity engine's TextMesh: its text only.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text;
	}
}
