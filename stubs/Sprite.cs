// Stand-in for the Unity engine's Sprite: a blank placeholder, there is no art.
namespace UnityEngine
{
	public class Sprite : Object
	{
	}
}
