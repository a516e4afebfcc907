using UnityEngine;

/// <summary>
/// Sits on a car's root: the points a passenger boards by, and whether the car may be driven.
/// </summary>
public class CarComponents : MonoBehaviour
{
    public Transform passengerHandleTrigger;
    public Transform passengerSitPoint;
    public bool driving;
}
