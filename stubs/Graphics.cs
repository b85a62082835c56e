// Stand-in for the Unity engine's Graphics: no renderer; Blit keeps what it last drew with, so a run can see it.
namespace UnityEngine
{
	public static class Graphics
	{
		public static RenderTexture lastSource;
		public static RenderTexture lastDestination;
		public static Material lastMaterial;

		public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
		{
			lastSource = source;
			lastDestination = dest;
			lastMaterial = mat;
		}
	}
}
