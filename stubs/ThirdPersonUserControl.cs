// A plain stand-in for the Standard Assets' ThirdPersonUserControl (marks the player's character), called members only.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	public class ThirdPersonUserControl : MonoBehaviour
	{
	}
}
