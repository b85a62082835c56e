// Stand-in for the Unity engine's UI Text: its text only.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
