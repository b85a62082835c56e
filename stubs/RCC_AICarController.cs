// A plain stand-in for Realistic Car Controller's RCC_AICarController, called members only.
using UnityEngine;

public class RCC_AICarController : MonoBehaviour
{
}
