// Stand-in for the Unity engine's RenderTexture: a blank image, nothing is drawn into it.
namespace UnityEngine
{
	public class RenderTexture : Object
	{
		public RenderTexture(int width, int height, int depth)
		{
		}
	}
}
