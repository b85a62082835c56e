using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gives NPCs a health bar, a copy of the template bar that follows the NPC's health.
/// </summary>
public class Healthbars : MonoBehaviour
{
	public static Healthbars instance;

	public Slider bar;

	void Awake()
	{
		instance = this;
	}

	public void SetTarget_NPS(Transform target)
	{
		Slider copy = Instantiate(bar);
		copy.transform.SetParent(transform);
		CharLife life = target.GetComponent<CharLife>();
		copy.maxValue = life.MaxLife;
		copy.value = life.lifes;

		Action<float, float> follow = null;
		follow = (lifes, maxLife) =>
		{
			// A destroyed bar stops following.
			if(!copy)
			{
				life.OnHealthChanged -= follow;
				return;
			}
			copy.maxValue = maxLife;
			copy.value = lifes;
		};
		life.OnHealthChanged += follow;
	}
}
