using UnityEngine;

/// <summary>
/// Sits on a car's root beside CarComponents; a boarding passenger keeps a reference to it.
/// </summary>
public class VehicleControl : MonoBehaviour
{
}
