using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds every level's enemies, one container per level; only the current level's container is active.
/// The last death of the level wins it.
/// </summary>
public class EnemyAndPaths : MonoBehaviour
{
	[HeaderAttribute("Enemies Per Level")]
	[SerializeField]
	private GameObject[] _levelEnemies;
	private List<Enemy> _currentEnemies = new List<Enemy>();
	public static EnemyAndPaths _enemyAndPaths;

	void Awake()
	{
		_enemyAndPaths = this;
	}

	/// <summary>
	/// Runs after Gamemanager.Awake has read the current level.
	/// </summary>
	void Start()
	{
		for (int _level = 0; _level < _levelEnemies.Length; _level++)
			_levelEnemies[_level].SetActive(_level == Gamemanager._currentLevel);
		_currentEnemies.AddRange(_levelEnemies[Gamemanager._currentLevel].GetComponentsInChildren<Enemy>());
	}

	public bool isLastEnemy
	{ get { return _currentEnemies.Count == 1; } }

	public void AlertEnemies()
	{
		foreach (Enemy _enemy in _currentEnemies)
			_enemy.Alert();
	}

	public void DisableCurrentLevelEnemies()
	{
		foreach (Enemy _enemy in _currentEnemies)
			_enemy.enabled = false;
	}

	public void OnEnemyDeath(Enemy _enemy)
	{
		_currentEnemies.Remove(_enemy);
		if (_currentEnemies.Count == 0)
			Gamemanager._gameManagerInstance.OnGameDecision(GAME_STATE.WIN);
	}
}
