/*
 * Ends the race quest when a car enters this trigger. A car whose root has an enabled
 * CarUserControl completes it with success; one with an enabled CarAIControl completes it as
 * failed.
 */
using System;
using UnityEngine;

using Random = UnityEngine.Random;
using UnityStandardAssets.Vehicles.Car;

public class QuestRaceFinishPoint : MonoBehaviour
{
    void Start()
    {
		
	}

    private void OnTriggerEnter(Collider c)
    {
        if ((c.transform.root.GetComponent<CarUserControl>()) && c.transform.root.GetComponent<CarUserControl>().enabled)
        {
            // FindObjectOfType returns whichever BaseQuest it finds first, so the result depends
            // on only one being present in the scene.
            FindObjectOfType<BaseQuest>().Completed(true);
        }
        if ((c.transform.root.GetComponent<CarAIControl>()) && (c.transform.root.GetComponent<CarAIControl>().enabled))
        {
            FindObjectOfType<BaseQuest>().Completed(false);
        }
    }
}
