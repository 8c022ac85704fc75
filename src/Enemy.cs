using UnityEngine;
using System.Collections;

/// <summary>
/// One enemy of a level. Once alerted it fires at the player every ENEMY_SHOOTING_AWAKENING_INTERVAL
/// seconds, until it dies or is disabled.
/// </summary>
public class Enemy : MonoBehaviour
{
	[HeaderAttribute("Enemy Settings")]
	[SerializeField]
	private EnemyAttributes _enemyAttributes;

	public void Alert()
	{
		if (_enemyAttributes.ENEMY_ALERT)
			return;
		_enemyAttributes.ENEMY_ALERT = true;
		StartCoroutine(FireAtPlayer());
	}

	IEnumerator FireAtPlayer()
	{
		Transform _player = GameObject.FindGameObjectWithTag("Player").transform;
		while (true)
		{
			yield return new WaitForSeconds(_enemyAttributes.ENEMY_SHOOTING_AWAKENING_INTERVAL);
			if (!enabled)
				yield break;
			GeneralPoolManager._instance.FireBullet(transform.position, _player.position, Vector3.zero, "Player");
		}
	}

	/// <summary>
	/// Called by EnemyHealth once the ragdoll has taken over, so the enemy leaves the level.
	/// </summary>
	public void ProcessDeath()
	{
		gameObject.SetActive(false);
		EnemyAndPaths._enemyAndPaths.OnEnemyDeath(this);
	}
}
