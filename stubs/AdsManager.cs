// A plain stand-in for the ads plugin's AdsManager (no ad network), called members only.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public enum AdType
	{
		Banner,
		Interstitial
	}

	public enum PeriodType
	{
		Week
	}

	public static AdsManager Instance;

	public bool exitAds;
	public int interstitialsShown;

	private Dictionary<AdType, DateTime> disabledUntil = new Dictionary<AdType, DateTime>();

	void Awake()
	{
		Instance = this;
	}

	public void DisableAds(AdType type, PeriodType period)
	{
		disabledUntil[type] = DateTime.UtcNow.AddDays(7);
	}

	public void ShowInterstitial()
	{
		DateTime until;
		if(!disabledUntil.TryGetValue(AdType.Interstitial, out until) || until <= DateTime.UtcNow)
		{
			interstitialsShown++;
		}
		if(exitAds)
		{
			Application.Quit();
		}
	}
}
