// Stand-in for the Unity engine's Behaviour: a component that can be turned on and off.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		private bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				m_enabled = value;
				if (gameObject != null) gameObject.Sync();
			}
		}
	}
}
