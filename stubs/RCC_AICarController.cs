// A plain stand-in for the car-physics asset's RCC_AICarController (the computer driving), called members only.
using UnityEngine;

public class RCC_AICarController : MonoBehaviour
{
}
