/*
 * Root of the saved game data, serialized to JSON whole.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class GameDataModel {


	public List<WorldModel> worlds;
	public List<LevelModel> levels;
	public SettingsModel settings;

}
