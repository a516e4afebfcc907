/*
 * Drives a pedestrian passenger in three ways. A NavMesh agent walks it through a character
 * controller, a fast vehicle hit turns it into a ragdoll, and touching a car's passenger handle
 * starts a per-frame state machine. That state machine moves the passenger into the seat, waits,
 * and moves it back out. Update runs it while insideCar is set, and getOut is set from outside to
 * start leaving. OnStartMission is raised with true once the passenger is seated and with false
 * after it steps out, and the object is then destroyed 10 seconds later.
 */
using UnityEngine;

public class Passenger : MonoBehaviour
{
	ThirdPersonCharacter m_Character;
	UnityEngine.AI.NavMeshAgent m_Agent;
	Animator m_Animator;

	public Transform playerRoot;
	public AudioClip[] deathSoundClips;

	[HideInInspector]
	public bool insideCar, getOut;

	CarComponents carComponents;
	VehicleControl m_VehicleControl;

	Transform m_HandleTrigger;
	Transform m_SitPoint; 		

	PlayerCarStatus m_PassengerCarStatus;
	public static event System.Action<bool> OnStartMission;

	private void Awake()
	{
		m_Character = GetComponent<ThirdPersonCharacter>();
		m_Agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
		m_Animator = GetComponent<Animator>();
		// Starts with every ragdoll body kinematic and every ragdoll collider off, so the limbs
		// follow the animation.
		DisableRagdoll(false);
	}

	public void SetDestination(Vector3 destination)
	{
		m_Agent.enabled = true;
		m_Agent.destination = destination;
	}


	private void Update()
	{
		if (insideCar)
		{
			GetinCar();
		}

		if (m_Agent.enabled == false)
		{
			return;
		}
		if (m_Agent.enabled && m_Agent.pathPending)
		{	
			return;
		}
		if (m_Agent.remainingDistance > m_Agent.stoppingDistance)
		{
			// Walks at half the agent's desired velocity until within stopping distance, then
			// stands still.
			m_Character.Move(m_Agent.desiredVelocity / 2f, false, false);
		}
		else
		{
			m_Character.Move(Vector3.zero, false, false);
		}
	}

	void DisableRagdoll(bool active)
	{
		var bodies = playerRoot.GetComponentsInChildren(typeof(Rigidbody));
		var cols = playerRoot.GetComponentsInChildren(typeof(Collider));
		foreach (Rigidbody body in bodies)
		{
			body.isKinematic = !active;
		}

		foreach (Collider col in cols)
		{
			col.enabled = active;
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.CompareTag("Vehicle"))
		{
			if (collision.rigidbody.velocity.magnitude > 5f)
			{
				// Removing this component stops Update and the boarding logic at once. The agent
				// is destroyed and the character disabled so that only the ragdoll moves the body.
				Destroy(GetComponent<Passenger>());
				GetComponent<Rigidbody>().isKinematic = true;
				transform.GetComponent<Collider>().isTrigger = true;
				transform.GetComponent<Animator>().enabled = false;
				Destroy(m_Agent);
				GetComponent<ThirdPersonCharacter>().enabled = false;
				DisableRagdoll(true);
				GetComponent<AudioSource>().clip = deathSoundClips[Random.Range(0, deathSoundClips.Length)];
				GetComponent<AudioSource>().Play();
				Destroy(gameObject, 10);
			}
		}
	}

	private void OnTriggerStay(Collider other)
	{
		// The m_SitPoint check lets only the first handle touched claim the passenger. Boarding is
		// allowed only while GameControl.manager.CanPlay is false.
		if (other.CompareTag("PassengerHandle") && m_SitPoint == null && !GameControl.manager.CanPlay)
		{
			if(other.transform.root.GetComponent<CarComponents>())
			{
				carComponents = other.transform.root.GetComponent<CarComponents>();
				m_VehicleControl = other.transform.root.GetComponent<VehicleControl>();
				m_HandleTrigger = carComponents.passengerHandleTrigger;
				m_SitPoint = carComponents.passengerSitPoint;
				insideCar = true;
				m_Agent.enabled = false;
			}
		}	
	}

	public void GetinCar()
	{
		switch (m_PassengerCarStatus)
		{
			case PlayerCarStatus.Idle:
				transform.parent = carComponents.passengerSitPoint.transform;
				ComponentsStatus(false);
				m_Agent.enabled = false;
				// While parented to the seat, with physics and character control off, the
				// passenger slides toward the handle at 3 units and 250 degrees per second. Within
				// 0.3 units the boarding animation starts.
				transform.position = Vector3.MoveTowards(transform.position, m_HandleTrigger.position, Time.deltaTime * 3);
				transform.rotation = Quaternion.RotateTowards(transform.rotation, m_HandleTrigger.rotation, Time.deltaTime * 250);

				if (Vector3.Distance(transform.position, m_HandleTrigger.position) < 0.3f)
				{
					m_Animator.SetBool("DriveCar", true);
					m_Animator.Play("Drive Car", 0);
					m_PassengerCarStatus++;
					
				}
				break;

			case PlayerCarStatus.OpenDoor:
				// A normalizedTime of 1 or more means the current animation state has played
				// through once.
				if (m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
				{
					m_PassengerCarStatus++;
				}
				break;

			case PlayerCarStatus.inCar:
				// The car is held as not driving on every frame of this state.
				carComponents.driving = false;
				if (m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
				{
					m_PassengerCarStatus++;
					break;
				}
				else if(m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.3f)
				{
					transform.position = Vector3.MoveTowards(transform.position, m_SitPoint.position, Time.deltaTime * 3);
					transform.rotation = Quaternion.RotateTowards(transform.rotation, m_SitPoint.rotation, Time.deltaTime * 250);

				}
				else
				{
					// For the first 30% of the clip, the passenger only straightens toward the
					// seat's zero local rotation at 500 degrees per second. After that it slides
					// onto the sit point.
					transform.localRotation = Quaternion.RotateTowards(transform.localRotation,Quaternion.Euler(0, 0, 0),Time.deltaTime * 500);
				}
				
				break;

			case PlayerCarStatus.RollDoor:
				if(m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
				{
					m_Animator.SetFloat("CarStatus",4);
					// Snaps exactly onto the seat, so any gap left by the slide is removed before
					// the mission starts.
					transform.position = m_SitPoint.position;
					transform.rotation = m_SitPoint.rotation;

					if(OnStartMission != null)
					OnStartMission(true);

					m_PassengerCarStatus++;
				}
				break;

			case PlayerCarStatus.Sit:
				// Stays seated here until the clip has finished and getOut has been set from
				// outside.
				if(m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1 && getOut)
				{
					m_Animator.SetFloat("CarStatus",5);
					// Resetting the normalized time makes the next state's end-of-clip check start
					// from zero instead of seeing the old clip as finished.
					m_Animator.ForceStateNormalizedTime(0);

					m_PassengerCarStatus ++;
				}
				break;

			case PlayerCarStatus.OutCar:
				if(m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
				{

					m_Animator.SetFloat("CarStatus",6);
					m_Animator.ForceStateNormalizedTime(0);
					
					m_PassengerCarStatus ++;
					break;
				}
				else if(m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.3f)
				{
					transform.position = Vector3.MoveTowards(transform.position, m_HandleTrigger.position, Time.deltaTime * 3);
					transform.rotation = Quaternion.RotateTowards(transform.rotation, m_HandleTrigger.rotation, Time.deltaTime * 250);

				}
				
				break;

			case PlayerCarStatus.CloseDoor:
				// Once half of the clip has played, the passenger is released from the car, given
				// back normal control and placed at the handle. The state machine then returns to
				// Idle.
				if(m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.5f)
				{
						
					transform.parent = null;
					ComponentsStatus(true);
					transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
					m_Animator.SetBool("DriveCar", false);
					transform.position = m_HandleTrigger.position;
					transform.rotation = m_HandleTrigger.rotation;

				
					insideCar = false;
					getOut = false;

					if(OnStartMission != null)
					OnStartMission(false);

					m_PassengerCarStatus = PlayerCarStatus.Idle;
					Destroy(gameObject, 10);
				}
				break;
		}
	}

	void ComponentsStatus(bool active)
	{
		m_Character.enabled = active;
		GetComponent<Rigidbody>().isKinematic = !active;
		GetComponent<Collider>().enabled = active;
	}
}
