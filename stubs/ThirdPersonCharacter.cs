// A plain stand-in for the Standard Assets' ThirdPersonCharacter, called members only.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	public class ThirdPersonCharacter : MonoBehaviour
	{
		public float m_AnimSpeedMultiplier = 1f;
		public float strangthParam = 1f;
		public float staminaParam = 1f;
		public bool isStandable = true;

		public void SetIsStandable(bool standable)
		{
			isStandable = standable;
		}
	}
}
