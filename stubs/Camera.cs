// Stand-in for the Unity engine's Camera: no renderer; the host calls Host.Render to run its image effects.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return FindObjectOfType<Camera>(); }
		}
	}
}
