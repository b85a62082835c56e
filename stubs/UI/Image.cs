// Stand-in for the Unity engine's UI Image: its sprite only.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}
}
