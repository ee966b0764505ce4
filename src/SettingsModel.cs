/*
 * Saved settings: best score plus sound, music and vibration switches.
 */
using UnityEngine;
using System;

[Serializable]
public class SettingsModel {

	public int best;
	public bool sound;
	public bool music;
	public bool vibration;

}
