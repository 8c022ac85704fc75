// Stand-in for hoMove, the path-movement package: only the type and its LoopType, which EnemyAttributes names.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public enum LoopType { }
}
