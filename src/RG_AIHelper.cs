/*
 * Steers an AI racer away from objects tagged avoidTagName using four raycasts from offset
 * origins. A fifth, forward ray is only drawn for debugging. Right-angled or right-side hits yaw
 * the racer left. Left hits yaw it right only when neither right flag is set, so right-side
 * avoidance takes priority. A timer adds frame time, and once it reaches resetAfter it teleports
 * the racer above the scene manager's current waypoint for opponentNumber. ResetTimer restarts
 * that countdown.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class RG_AIHelper : MonoBehaviour {

	public int opponentNumber;

	public string avoidTagName;

	[Space(10)]
	[Header("Global Raycast Sensor Settings")]
	public float rotationSpeed;

	
	public float yOffSet = 0;
	public float forwardHitLength;
	public float sideHitLength;
	public float sideStartPoint;
	public float sideOffSet;
	public float forwardStartPoint;


	[Header("Forward Left Raycast Sensor Settings")]
	public float leftAngleDegree;
	public float leftAngleXOffSet;



	[Header("Forward Right Raycast Sensor Settings")]
	public float rightAngleDegree;
	public float rightAngleXOffSet;

	public bool rightHit;
	public bool leftHit;
	public bool rightSide;
	public bool leftSide;
	private RG_SceneManager sceneManager;

	[Range(20, 120)]
	public float resetAfter;
	public float respawnYOffset;

	private Vector3 tempPosition;

	public float timer;

	void Start ()
	{
		sceneManager = GameObject.Find("Race Scene Manager").GetComponent<RG_SceneManager>();	
	}


	void  Update ()
	{
		// ExecuteInEditMode also runs Update in the editor; a zero delta there keeps the timer
		// still and makes every Rotate call turn by zero.
		float deltaTime = Application.isPlaying ? Time.deltaTime : 0;
		timer = timer + deltaTime;
		if (timer >= resetAfter)
		{
			timer = 0;
			// With a waypoint at y 5 and respawnYOffset 2, the racer lands at y 7 with the
			// waypoint's x and z, and its rotation is unchanged.
			tempPosition = sceneManager.racerInfo[opponentNumber].currentWaypoint.position;
			tempPosition.y = tempPosition.y + respawnYOffset;
			transform.position = tempPosition;
		}


		RaycastHit hit;
		Vector3 rightAngleDirection = Quaternion.AngleAxis(rightAngleDegree, transform.up) * transform.forward;
		Vector3 leftAngleDirection = Quaternion.AngleAxis(leftAngleDegree, transform.up) * transform.forward;
		Vector3 frwd = transform.TransformDirection(Vector3.forward);
		Vector3 right = transform.TransformDirection(Vector3.right);
		Vector3 left = transform.TransformDirection(-Vector3.right);
		Vector3 start = transform.position;
		start.y = start.y + yOffSet;
		start += transform.forward * forwardStartPoint;
		
		Physics.Raycast(start, frwd, out hit, forwardHitLength);
		
		if (Physics.Raycast(start, frwd, out hit, forwardHitLength))
		{
			Debug.DrawLine(start, hit.point, Color.red);
		}
		else
		{
			Debug.DrawRay(start, frwd * forwardHitLength, Color.white, 0.0f);
		}
		
		
		//RIGHT
		start = transform.position;
		start.y = start.y + yOffSet;
		// The offset is added along world x, not the racer's local right, so its direction does
		// not follow the racer's heading.
		start.x = start.x + rightAngleXOffSet;
		start += transform.forward * forwardStartPoint;
		Physics.Raycast(start, rightAngleDirection, out hit, forwardHitLength);
		rightHit = false;
		if (Physics.Raycast(start, rightAngleDirection, out hit, forwardHitLength))
		{
			if (hit.collider.tag == avoidTagName)
			{
				// The turn is scaled by frame time, so rotationSpeed acts as degrees per second
				// for as long as the ray keeps hitting.
				transform.Rotate(0, deltaTime * -rotationSpeed, 0);
				Debug.DrawLine(start, hit.point, Color.red);
				rightHit = true;
			}
		}
		else
		{
			Debug.DrawRay(start, rightAngleDirection * forwardHitLength, Color.white, 0.0f);
			rightHit = false;
		}



		//RIGHT SIDE
		start = transform.position;
		start.y = start.y + yOffSet;
		// Side origins shift sideOffSet along world z, then sideStartPoint along the racer's local
		// right; the left side ray uses local left instead.
		start.z = start.z + sideOffSet;
		start += transform.right * sideStartPoint;
		Physics.Raycast(start, right, out hit, sideHitLength);
		rightSide = false;
		if (Physics.Raycast(start, right, out hit, sideHitLength))
		{
			if (hit.collider.tag == avoidTagName)
			{
				transform.Rotate(0, deltaTime * -rotationSpeed, 0);
				Debug.DrawLine(start, hit.point, Color.red);
				rightSide = true;
			}
		}
		else
		{
			Debug.DrawRay(start, right * sideHitLength, Color.white, 0.0f);
			rightSide = false;
		}



		//LEFT
		start = transform.position;
		start.y = start.y + yOffSet;
		start.x = start.x + leftAngleXOffSet;
		start += transform.forward * forwardStartPoint;
		Physics.Raycast(start, leftAngleDirection, out hit, forwardHitLength);
		leftHit = false;
		if (Physics.Raycast(start, leftAngleDirection, out hit, forwardHitLength))
		{
			if (hit.collider.tag == avoidTagName)
			{
				// The right flags were cleared and set earlier in this same call, so this check
				// uses this frame's results; moving these blocks above the right ones would read
				// last frame's flags.
				if ((rightHit == false) && (rightSide == false))
				{
					transform.Rotate(0, deltaTime * rotationSpeed, 0);
				}

				Debug.DrawLine(start, hit.point, Color.red);
				leftHit = true;
			}
		}
		else
		{
			Debug.DrawRay(start, leftAngleDirection * forwardHitLength, Color.white, 0.0f);
			leftHit = false;
		}



		//LEFT SIDE
		start = transform.position;
		start.y = start.y + yOffSet;
		start.z = start.z + sideOffSet;							
		start -= transform.right * sideStartPoint;
		Physics.Raycast(start, left, out hit, sideHitLength);
		leftSide = false;
		if (Physics.Raycast(start, left, out hit, sideHitLength))
		{
			if (hit.collider.tag == avoidTagName)
			{
				if ((rightHit == false) && (rightSide == false))
				{
					transform.Rotate(0, deltaTime * rotationSpeed, 0);
				}

				Debug.DrawLine(start, hit.point, Color.red);
				leftSide = true;
			}
		}
		else
		{
			Debug.DrawRay(start, left * sideHitLength, Color.white, 0.0f);
			leftSide = false;
		}


		// From ten seconds after the last reset, the racer also yaws right at ten times
		// rotationSpeed, e.g. 300 degrees per second for a speed of 30.
		if (timer >= 10)
		{
			transform.Rotate(0, deltaTime * (rotationSpeed * 10), 0);
		}
	
	}

	/// <summary>
	/// Clearing the timer postpones both the waypoint respawn and the ten-second spin.
	/// </summary>
	public void ResetTimer()
 		{
	 		timer = 0;
		}

	}
