/*
 * While enabled, counts up to timeExplosion, then detaches and shows the explosion object and
 * hides the bomb. The player entering or leaving is passed on to SliderBomb, which runs the defuse
 * timer.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Scrollbar))]
public class Bombs : MonoBehaviour 
{
	public GameObject goExplosion;
	public GameObject goBomb;
	public float timeExplosion = 10f;
	public float timeBombDeactivate = 10f;
	private bool wait = false;
	public float lastTineExplosion = 0f;

	void OnTriggerEnter(Collider other)
	{
		if(other == MainPlayer.m_collider)
		{
			SliderBomb.instance.OnEnter(this);
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other == MainPlayer.m_collider)
		{
			SliderBomb.instance.OnExit(this);
		}
	}

	void OnEnable()
	{
		// Re-enabling resets the countdown, so a reused bomb starts over.
		wait = false;
		lastTineExplosion = 0f;
	}

	void Update()
	{
		if(wait)
		{
			return;
		}
		
		lastTineExplosion += Time.deltaTime;
		if(lastTineExplosion >= timeExplosion)
		{
			// Once unparented, the explosion no longer depends on the bomb's hierarchy being
			// active.
			goExplosion.transform.SetParent(null);
			goExplosion.SetActive(true);
			if(goBomb)
			{
				goBomb.SetActive(false);
			}
			// wait stops any further counting after the single explosion.
			wait = true;
		}
	}
}
