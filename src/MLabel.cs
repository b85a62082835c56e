/*
 * A component holding only a text string, with no display logic.
 */
using UnityEngine;

public class MLabel : MonoBehaviour
{
	public string text;
}
