// Stand-in for the Unity engine's UI Slider: a value kept within its range.
namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		public float minValue;
		public float maxValue = 1f;
		private float m_Value;

		public float value
		{
			get { return m_Value; }
			set { m_Value = Mathf.Clamp(value, minValue, maxValue); }
		}
	}
}
