// Stand-in for the Unity engine's Shader: a blank placeholder.
namespace UnityEngine
{
	public class Shader : Object
	{
	}
}
