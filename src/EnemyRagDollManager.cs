/*
 * Shows a ragdoll copy of an enemy that starts in the enemy's current pose and later returns to
 * its parent and hides itself. On enable, each ragdoll bone is copied from the matching target
 * bone. After _ragDollDisableTime the object is reattached at the parent's origin, plays the
 * restoration clip, and deactivates once that clip has finished. GetBoneStructure fills the bone
 * lists by walking a hierarchy depth-first.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyRagDollManager : MonoBehaviour
{
	[Header ("General References")]
	[SerializeField]
	private Transform _parent;
	[SerializeField]
	private Animation _localAnimationComponent;
	
	[Header ("Script Settings")]
	[SerializeField]
	private float _ragDollDisableTime;
	
	[Header ("Bone Parent References")]
	public GameObject _targetBoneRootNode;
	public GameObject _ragDollBoneRootNode;
	[SerializeField]
	private string _ragdollRestorationClipName = string.Empty;
	
	[Header ("Bone Tree Structure")]
	public List<Transform> _targetBones = new List<Transform> ();
	public List<Transform> _ragDollBones = new List<Transform> ();
	private string[] _ignorableBones = new string[]{
		"RightHand",
		"LeftHand"
	};

	//Initialization..............
	void OnEnable ()
	{
		// The pose must be copied before the delayed restore is scheduled, so the ragdoll appears
		// in the enemy's last pose.
		MatchTarget ();
		Invoke ("restoreRagDoll", _ragDollDisableTime);
	}
	
	//Ragdoll Restoration ............................
	void restoreRagDoll ()
	{
		// Unparenting happens in EnemyHealth, so restoring the parent here undoes that detach.
		transform.parent = _parent;
		transform.localPosition = Vector3.zero;
		transform.localEulerAngles = Vector3.zero;
		_localAnimationComponent.Play (_ragdollRestorationClipName);
		// The clip's own length sets the delay, so the object is hidden only after the restoration
		// animation has played out.
		Invoke ("localObjectDisableRoutine", _localAnimationComponent [_ragdollRestorationClipName].length);
	}
	
	void localObjectDisableRoutine ()
	{
		gameObject.SetActive (false);
	}
	
	//Searching & Extracting Bone Structure
	public void GetBoneStructure (Transform _parentNodeReference, List<Transform> _targetCollectionReference)
	{
		// A name match returns before the node is added, so that node and its whole subtree are
		// left out.
		foreach (string ignorables in _ignorableBones)
			if (_parentNodeReference.gameObject.name.Contains (ignorables))
				return;
		
		_targetCollectionReference.Add (_parentNodeReference);
		
		for (int i=0; i<_parentNodeReference.childCount; i++) {
			GetBoneStructure (_parentNodeReference.GetChild (i), _targetCollectionReference);
		}
	}
	
	//Matching Pose
	void MatchTarget ()
	{
		for (int i=0; i<_targetBones.Count; i++) {
			// Bones are paired by index, so both lists must come from the same depth-first walk.
			// The ragdoll list must be at least as long as the target list.
			_ragDollBones [i].transform.position = _targetBones [i].transform.position;
			_ragDollBones [i].transform.rotation = _targetBones [i].transform.rotation;
		}
	}
}
