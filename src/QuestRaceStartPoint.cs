/*
 * Starts a race when the player's car drives into this trigger. The map marker and the active
 * trigger move from the start to the finish point. One rival is spawned from the prefab at the
 * start's position and rotation, its AI is sent toward the finish, and it gets a small push
 * forward.
 */
using System;
using UnityEngine;

using Random = UnityEngine.Random;
using UnityStandardAssets.Vehicles.Car;

public class QuestRaceStartPoint : MonoBehaviour
{
    public Transform enemieCarPref;
    public Transform finish_point;

    void Start()
    {
		
	}

    private void OnTriggerEnter(Collider c)
    {
        if ((c.transform.root.GetComponent<CarUserControl>()) && c.transform.root.GetComponent<CarUserControl>().enabled)
        {
            GetComponent<IndicateObjOnMap>().enabled = false;
            // Closed once the race starts, so driving through again spawns no second rival.
            GetComponent<Collider>().enabled = false;
            finish_point.GetComponent<IndicateObjOnMap>().enabled = true;
            finish_point.GetComponent<Collider>().enabled = true;

            // The prefab must carry CarAIControl and a Rigidbody, both of which are used right
            // away.
            Transform enemieCar = Instantiate(enemieCarPref, transform.position, transform.rotation);
            enemieCar.GetComponent<CarAIControl>().enabled = true;
            enemieCar.GetComponent<CarAIControl>().SetTarget(finish_point);
            // Starts the rival moving at 1 unit per second along its forward axis.
            enemieCar.GetComponent<Rigidbody>().velocity = enemieCar.forward * 1;
        }
    }
}
