/*
 * Serializable pair of a level number and its objective text.
 */
using UnityEngine;
[System.Serializable]
public class LevelDetails 
{
	public int _levelNumber;
	public string _levelObjective;
}
