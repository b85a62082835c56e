/*
 * Fails the current quest once the character or car on this object runs out of life, then switches
 * itself off. Completion of any quest, by this or any other cause, removes the component.
 */
using UnityEngine;

public class IsDieThenQuestFail : MonoBehaviour
{

    private CharLife charLife;
    private CarLife carLife;
    private IndicateObjOnMap indicateObjOnMap;

    private void Awake()
    {
        charLife = GetComponent<CharLife>();
        carLife = GetComponent<CarLife>();
        indicateObjOnMap = GetComponent<IndicateObjOnMap>();
    }

    private void Update ()
    {
	    // Disabling after the failure stops Completed(false) from being sent again on later
	    // frames. If both lives reach zero in the same frame, both blocks still run.
	    if (charLife && charLife.lifes <= 0 )
        {
            GTAQuestSystem.inst.GetCurrentQuest().Completed(false);
            if (indicateObjOnMap) indicateObjOnMap.enabled = false;
            enabled = false;
        }

        if (carLife && carLife.Lifes <= 0 )
        {
            GTAQuestSystem.inst.GetCurrentQuest().Completed(false);
            if (indicateObjOnMap) indicateObjOnMap.enabled = false;
            enabled = false;
        }
    }

    private void OnEnable()
    {
        GTAQuestSystem.OnQuestCompleted += QuestComplete;
    }

    /// <summary>
    /// Destroy(this) in QuestComplete also passes through here, so the map marker is hidden on
    /// every exit path.
    /// </summary>
    private void OnDisable()
    {
        if (indicateObjOnMap) indicateObjOnMap.enabled = false;
        GTAQuestSystem.OnQuestCompleted -= QuestComplete;
    }

    private void QuestComplete(bool result)
    {
        Destroy(this);
    }
}
