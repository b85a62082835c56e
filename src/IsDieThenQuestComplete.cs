/*
 * When OnDamge finds the attached character or car at zero life, completes the current quest,
 * hides its minimap mark and disables itself.
 */
using UnityEngine;

[RequireComponent(typeof(CharLife))]
public class IsDieThenQuestComplete : MonoBehaviour 
{
	private CharLife charLife;
	private CarLife carLife;
	private IndicateObjOnMap indicateObjOnMap;

	void Awake()
	{
		// CarLife and the map indicator are optional; only CharLife is required.
		charLife = GetComponent<CharLife>();
		carLife = GetComponent<CarLife>();
		indicateObjOnMap = GetComponent<IndicateObjOnMap>();
	}

	void OnDamge()
	{
		if(charLife && charLife.lifes <= 0)
		{
			GTAQuestSystem.inst.GetCurrentQuest().Completed(true);
			if(indicateObjOnMap)
			{
				// Disabling the indicator frees its minimap mark.
				indicateObjOnMap.enabled = false;
			}

			enabled = false;
		}

		if(carLife && carLife.Lifes <= 0)
		{
			GTAQuestSystem.inst.GetCurrentQuest().Completed(true);

			if(indicateObjOnMap)
			{
				indicateObjOnMap.enabled = false;
			}

			enabled = false;
		}
	}
}
