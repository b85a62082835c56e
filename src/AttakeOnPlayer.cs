using UnityEngine;

/// <summary>
/// Marks people hostile to the player.
/// </summary>
public class AttakeOnPlayer : MonoBehaviour
{
}
