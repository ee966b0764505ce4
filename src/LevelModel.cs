/*
 * Saved record for one level: its number, star rating and lock.
 */
using UnityEngine;
using System;

[Serializable]
public class LevelModel {

	public LevelModel () {
	}

	public int level { get; set;}

	// 0, 1, 2, 3
	public int rating { get; set;}

	public bool locked { get; set;}

}
