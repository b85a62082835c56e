/*
 * Completes the quest with success once this object comes within 5 units of nextPoint, then
 * removes this component. While the player drives it, its map marker points at nextPoint.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityStandardAssets.Vehicles.Car;

public class SitInCar : MonoBehaviour
{

    public Transform nextPoint;

    private void Awake()
    {
        // Detached to the scene root so that it moves independently of its former parent.
        transform.SetParent(null);
    }

    void Update () 
    {
        
        if (GetComponent<IndicateObjOnMap>() && GetComponent<CarUserControl>() && GetComponent<CarUserControl>().enabled)
        {
            GetComponent<IndicateObjOnMap>().Mark.target = nextPoint;
        }

        if (Vector3.Distance(nextPoint.position, transform.position) < 5)
        {
            FindObjectOfType<BaseQuest>().Completed(true);
            Destroy(GetComponent<SitInCar>());
        }

    }
}
