/*
 * Holds session state and the saved game data for the whole game behind a lazily created
 * singleton. Scenes read and change it through getters and setters. Session values (score, lives,
 * flags, active scene name) live only in memory. Levels, worlds and settings sit in one
 * GameDataModel, which every persistent setter writes back as JSON to PlayerPrefs.
 * initializeGameData must run before any call that reads gameDataModel, since that field stays
 * null until then.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

// Admob
using GoogleMobileAds.Api;

public class GameState : MonoBehaviour {

	// Instance
	private static GameState instance = null;
	
	// Private vars
	private string activeLevel = Scenes.MainMenu.ToString();
	/// <summary>
	/// Session-only values, never written to storage; lives start at 3 and every reset restores 3.
	/// </summary>
	private int score = 0;
	private int lives = 3;
	private bool gameOver = false;
	private bool levelComplete = false;

	// Lists
	private List<LevelModel> levelModelList = new List<LevelModel>();
	private List<WorldModel> worldModelList = new List<WorldModel>();
	private SettingsModel settingsModel = new SettingsModel(); 

	private bool isInit = false;
    private bool shared = false;

	private string lastResponse = "";

	/// <summary>
	/// Null until initializeGameData runs; every settings, level and world getter dereferences it.
	/// </summary>
	private GameDataModel gameDataModel;

	// Admob
	private BannerView bannerView;

	// Chartboost
	public int gameOverCount = 0;

	// Singleton pattern
	public static GameState Instance {

		// First access builds a new GameObject named GameState carrying this component;
		// OnApplicationQuit clears the reference.
		get {
			if (instance == null)
			{
				instance = new GameObject("GameState").AddComponent<GameState>();
			}
			
			return instance;
		}
	}

	// Set game data
	public void initializeGameData () {

		// A non-empty stored string is parsed as the saved model; otherwise defaults are built and
		// saved.
		if ( loadGameData().Length > 0 ) {

			Debug.Log ("Load game data");

			gameDataModel = JsonMapper.ToObject<GameDataModel>(loadGameData());
			
			Debug.Log ("Loaded game data: " + JsonMapper.ToJson(gameDataModel));

		} else {

			Debug.Log ("Create new game data");

			// Start from scratch
			levelModelList = new List<LevelModel>();
			worldModelList = new List<WorldModel>();
			// Settings
			settingsModel = new SettingsModel();

			// Generate levels
			for ( int i = 1; i <= 100; i++ ) {
				LevelModel levelModel = new LevelModel();

				// Of the 100 generated levels only level 1 starts unlocked, and each starts with
				// rating 0.
				if (i == 1) {
					levelModel.locked = false;
				} else {
					levelModel.locked = true;
				}

				levelModel.level = i;
				levelModel.rating = 0;
				
				levelModelList.Add(levelModel);
			}

			// Generate worlds
			for ( int i = 1; i <= 3; i++ ) {

				// Three worlds are created, each unlocked.
				WorldModel worldModel = new WorldModel();

				if ( i < 3 ) {
					worldModel.locked = false;
				} else {
					worldModel.locked = false;
				}

				worldModelList.Add(worldModel);

			}

			settingsModel.best = 0;
			settingsModel.music = true;
			settingsModel.sound = true;
			settingsModel.vibration = false;
			

			gameDataModel = new GameDataModel();
			gameDataModel.worlds = worldModelList;
			gameDataModel.levels = levelModelList;
			gameDataModel.settings = settingsModel;

			// Update game data
			updateGameData();

		}

		// Start music
		GameObject wall = GameObject.Find("menu-wallpaper");
		// sound state
		if (Instance.getMusicState()) {
			wall.GetComponent<AudioSource>().Play ();
		} else {
			wall.GetComponent<AudioSource>().Stop();
		}

	}

	/* Share game dialog */

	void OnHideUnity(bool isGameShown) {
		Debug.Log("Is game showing? " + isGameShown);
	}

	void OnGUI() {
	}

	IEnumerator TakeScreenshot() {

		// ReadPixels copies the current frame buffer, so it has to wait until rendering for this
		// frame is done.
		yield return new WaitForEndOfFrame();

		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D( width, height, TextureFormat.RGB24, false );

		// Read screen contents into the texture
		tex.ReadPixels( new Rect(0, 0, width, height), 0, 0 );
		tex.Apply();

		// Encode texture into PNG
		byte[] screenshot = tex.EncodeToPNG();
		// The texture is freed once the PNG bytes exist.
		Destroy(tex);
		
		// Create a Web Form
		WWWForm wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot, "levelcomplete.png");
		wwwForm.AddField("message", "Test screenshot.");
	}

	// Share using feed plugin
	public void shareLevelComplete() {
		StartCoroutine(TakeScreenshot());
	}	

	public string getLastResponse() {
		return lastResponse;
	}

	public void OnApplicationQuit(){
		instance = null;
	}

	private string loadGameData () {

		return PlayerPrefs.GetString("gameData");

	}

	/* Level controls */

	// Load level
	public void loadLevel ( string level ) {
		// Remembers the name so restartLevel and nextLevel can reload it.
		activeLevel = level;
		Application.LoadLevel(activeLevel);
	}

	// Get level
	public string getLevel() {
		return activeLevel;
	}

	// Set level
	public void setLevel ( string level ) {
		activeLevel = level;
	}

	// Get level list
	public List<LevelModel> getLevels() {

		return gameDataModel.levels;
	}
	
	// Get world list
	public List<WorldModel> getWorlds() {
		
		return gameDataModel.worlds;
	}


	/* Score Controls */

	// Get score
	public int getScore(){
		return score;
	}

	// Set score
	public void setScore(int value){
		score = value;
	}

	// Get best score
	public int getBestScore() {
		return gameDataModel.settings.best;
	}

	// Save best score
	public void saveBestScore( int value ) {
		gameDataModel.settings.best = value;
		// Updat game data
		updateGameData();
	}

	/* Lives */


	// End game exit?
	public bool isGameOver(){
		return gameOver;
	}
	
	// Set game over state
	public void setGameOver(bool value) {
		gameOver = value;
	}

	public int getLives(){
		return lives;
	}
	
	public void plusLife(){
		lives++;
	}
	
	public void minusLife(){
		lives--;
	}
	
	public void resetLives(){
		lives = 3;
	}

	/* Gameplay */

	public void restartLevel(){
		
		// Restart zeroes the score too, while nextLevel keeps the running score across levels and
		// resetGame reloads nothing.
		lives = 3;

		score = 0;

		gameOver = false;
		levelComplete = false;
		
		loadLevel( activeLevel );
	}

	public bool isLevelComplete() {
		return levelComplete;
	}

	public void setLevelComplete ( bool value ) {
		levelComplete = value;
	}
	
	public void nextLevel() {
		
		// Loads whatever scene name activeLevel holds, so setLevel has to come first to move on to
		// another level.
		lives = 3;
		
		gameOver = false;
		levelComplete = false;
		
		loadLevel( activeLevel );
	}

	public void resetGame () {
		lives = 3;
		
		gameOver = false;
		levelComplete = false;
	}

	/* Game settings */

	public bool getMusicState() {
		return gameDataModel.settings.music;
	}

	public void setMusicState( bool value) {
		gameDataModel.settings.music = value;
		// Persists first, then starts or stops the menu-wallpaper audio to match.
		updateGameData();


		// Update music volume
		GameObject wall = GameObject.Find("menu-wallpaper");
		// sound state
		if (value) {
			wall.GetComponent<AudioSource>().Play ();
		} else {
			wall.GetComponent<AudioSource>().Stop();
		}
	}

	public bool getSoundState() {
		return gameDataModel.settings.sound;
	}
	
	public void setSoundState( bool value) {
		gameDataModel.settings.sound = value;
		updateGameData();
	}

	public bool getVibrationState() {
		return gameDataModel.settings.vibration;
	}
	
	public void setVibrationState( bool value) {
		gameDataModel.settings.vibration = value;
		updateGameData();
	}

    public void setShared(bool value) {
        shared = value;
    }

    public bool getShared() {
        return shared;
    }


	// Level locking

	public void saveRating ( int idx, int lives ) {
		// idx is the 1-based level number, so level 5 is levels[4]. A rating only ever rises: with
		// 2 stored, lives 3 saves 3, while lives 1 changes nothing and writes nothing.
		int index = idx - 1;

		if (lives > gameDataModel.levels[index].rating ) {
			gameDataModel.levels[index].rating = lives;
			updateGameData ();
		}

	}

	public void unLockLevel ( int idx ) {
		// Out-of-range numbers are ignored, so unlocking level 101 of 100 does nothing.
		if (idx < 1 || idx > gameDataModel.levels.Count) {
			return;
		}
		gameDataModel.levels[idx-1].locked = false;
		updateGameData ();
	}

	// Update file
	private void updateGameData () {

		Debug.Log ("Updated game data: " + JsonMapper.ToJson(gameDataModel));

		// The whole model is re-serialized and stored under the gameData key on each change.
		PlayerPrefs.SetString("gameData", JsonMapper.ToJson(gameDataModel));

	}
}
