/*
 * A component holding only an alpha value, fully opaque by default.
 */
using UnityEngine;

public class MSprite : MonoBehaviour
{
	public float alpha = 1f;
}
