/*
 * Caches Animator parameter hashes in static fields, so the state names are hashed once rather
 * than on every lookup.
 */
using UnityEngine;

public class Enemy_Animation_Hashes : MonoBehaviour {

	//Manges All the Enemies Animation State Hashes
	public static int _stance ; //For Checking Enemies Walk/Stance State
	public static int _patrol ;
	public static int _stopWalking ;
	public static int _takePositions ;
	public static int _shoot ;
	public static int _alert ;
	public static int _burstShoot ;
	public static int _switchStance ;
	public static int _rotation ;  // For Describing Enemy Target Direction
	
	
	/// <summary>
	/// The static fields stay 0 until this Awake runs, so any reader must run after this component
	/// has awoken.
	/// </summary>
	void Awake ()
	{
		_stance = Animator.StringToHash("Stance");
		_patrol = Animator.StringToHash("Patrol");
		_stopWalking = Animator.StringToHash("Stop Walking");
		_takePositions = Animator.StringToHash("Take Positions");
		_shoot = Animator.StringToHash("Shoot");
		_alert = Animator.StringToHash("Alert");
		_burstShoot = Animator.StringToHash("Burst Shoot");
		_switchStance = Animator.StringToHash("Switch Stance");
		_rotation = Animator.StringToHash("Rotation");
	}
}
