/*
 * Turns a character each frame to face a looping route of waypoints, taken in order from a
 * container's children. It also plays a clip when a vehicle enters its trigger. Only the rotation
 * is changed here, never the position.
 */
using System.Collections.Generic;
using UnityEngine;

public class HumanNavigator : MonoBehaviour
{
    [SerializeField] Transform m_WaypointContainer;
    [SerializeField] float m_RotateSpeed;

    List<Transform> m_WaypointList = new List<Transform>();
    int m_CurrentWaypoint;

    AudioSource m_AudioSource;
    [SerializeField] AudioClip m_DisturbClip; 

    private void Awake()
    {
        m_AudioSource = GetComponent<AudioSource>();
        AddWaypoints();
    }


    void Update()
    {
        NavigateHuman();
    }

	void AddWaypoints()
	{
		foreach(Transform waypoint in m_WaypointContainer)
		{
			m_WaypointList.Add(waypoint);
		}
	}

	void NavigateHuman()
	{
		// Within 1 unit of the current waypoint, the target moves to the next one and wraps from
		// the last back to the first.
		if(Vector3.Distance(m_WaypointList[m_CurrentWaypoint].position,transform.position) < 1)
		{
			m_CurrentWaypoint++;
			if(m_CurrentWaypoint >= m_WaypointList.Count)
			{
				m_CurrentWaypoint = 0;
			}
		}

		Vector3 targetDir = m_WaypointList[m_CurrentWaypoint].position - transform.position;
		// m_RotateSpeed is in radians per second, because RotateTowards takes its maximum turn per
		// call in radians.
		Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, m_RotateSpeed * Time.deltaTime, 0.0f);	
		transform.rotation = Quaternion.LookRotation(newDir);
	}

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Vehicle") && !m_AudioSource.isPlaying)
        {
            m_AudioSource.PlayOneShot(m_DisturbClip);
        }
        
    }

}
