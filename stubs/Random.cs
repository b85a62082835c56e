// Stand-in for the Unity engine's Random.
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random generator = new System.Random();

		public static float value
		{
			get { return (float)generator.NextDouble(); }
		}

		// The maximum is excluded.
		public static int Range(int min, int max)
		{
			return max > min ? generator.Next(min, max) : min;
		}
	}
}
