// Stand-in for the first-person kit's FPSRigidBodyWalker: the player's movement state, and the straight walk GamePlay asks for between targets.
using UnityEngine;

public class FPSRigidBodyWalker : MonoBehaviour
{
	[HideInInspector]public Transform myTransform;
	/// <summary>
	/// GamePlay sets IsMoving and _targetTransform to send the player to a target; IsMoving goes
	/// false on arrival.
	/// </summary>
	[HideInInspector]public bool IsMoving;
	[HideInInspector]public Transform _targetTransform;

	[HideInInspector]public bool canRun;
	[HideInInspector]public bool cancelSprint;
	[HideInInspector]public bool crouched;
	[HideInInspector]public bool drowning;
	[HideInInspector]public bool hideWeapon;
	[HideInInspector]public bool holdingBreath;
	[HideInInspector]public bool holdingObject;
	[HideInInspector]public float inputX;
	[HideInInspector]public float inputY;
	[HideInInspector]public float leanAmt;
	[HideInInspector]public GameObject leanObj;
	[HideInInspector]public float playerHeightMod;
	[HideInInspector]public bool prone;
	[HideInInspector]public bool proneMove;
	[HideInInspector]public float sprintStopTime;

	private float walkSpeed = 4.0f;

	void Awake()
	{
		myTransform = transform;
	}

	/// <summary>
	/// Moves walkSpeed units a second straight toward the target and stops on it.
	/// </summary>
	void Update()
	{
		if (IsMoving)
		{
			myTransform.position = Vector3.MoveTowards(myTransform.position, _targetTransform.position, walkSpeed * Time.deltaTime);
			if (myTransform.position == _targetTransform.position)
			{
				IsMoving = false;
			}
		}
	}
}
