// Stand-in for the Unity engine's Resources: what the host put in with Host.Resource.
namespace UnityEngine
{
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			Host.resources.TryGetValue(path, out Object found);
			GameObject go = found as GameObject;
			return found as T ?? (go != null ? go.GetComponent<T>() : null);
		}
	}
}
