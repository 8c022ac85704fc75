/*
 * Plain serializable holder of one enemy's movement, stance, alert, shooting and path settings,
 * plus runtime references to its paths, health and backup position. It has no methods, so any
 * behaviour comes from whatever code reads these fields.
 */
using UnityEngine;
[System.Serializable]
public class EnemyAttributes  {
	public CONTAINS_PATHS _paths;
	public ENEMY_STATANCE _enemyStance;
	public ENEMY_TYPE  _enemyMovementType;
	public hoMove.LoopType _enemyLoopType;
	public ENEMY_ALERT_BEHIVOUR _enemyShootingMode;
	public ENEMY_SHOOT_MODE _rifleBurst;
	
	[Header ("IK-Offset")]
	public Vector3 _IKLookRotationOFFSet;
	public float ENEMY_WALK_SPEED = 50;   // Set Value for Enemies Moving Speed 
	public float ENEMY_RUNNING_SPEED = 200; // Set Value for Enemies Switching Moving Speed 

	/// <summary>
	/// The Range attributes only limit the Inspector sliders. Values assigned from code are not
	/// clamped.
	/// </summary>
	[Range(0.0f,10.0f)]
	public float ENEMY_SHOOTING_AWAKENING_INTERVAL;
	[Range(0.0f,100.0f)]
	public float WAY_POINT_STOP_INTERVAL = 50;
	[Range(3f,100f)]
	public float ENEMY_SHOOTING_INTENSITY;
	public float ENEMY_LOOK_AHEAD;
	public bool ENABLE_INVERSE_KINEMATICS=true;
	public bool MOVE_TO_PATH = true;
	public bool ORIENT_TO_PATH = false;
	public bool CALL_FELLOW_ON_DEATH = false;
	public bool PLACE_FELLOW_ON_SAME_PATH=false;
	public bool IS_HIGH_PRIORITY = false;
	public bool ENEMY_ALERT = false;
	public bool IS_ON_HIDING_SPOT = false;
	public bool IS_HIDING_SPOT_AVAILABLE = false;

	public bool IS_PLAYER_IN_MOVEING_STATE;
	/// <summary>
	/// The backup count starts at zero and these references start null, so code that reads them
	/// must handle the case where no backup or path has been assigned.
	/// </summary>
	public int _backupCount=0;
	public hoMove _realPath=null;
	public hoMove _backupPath=null;
	public EnemyHealth _enemyHealth=null;
	public Transform _backupPosition=null;
}
