/*
 * Saved record for one world: its name and lock flag.
 */
using UnityEngine;
using System;

[Serializable]
public class WorldModel {

	public WorldModel () {
	}

	public string name { get; set; }

	public bool locked { get; set; }

}
