/*
 * Sets up the level-select screen: plays or stops the wallpaper music to match the saved setting,
 * sets the score to 0, shows the best score and hides the banner one second later. Escape returns
 * to the main menu.
 */
using UnityEngine;

public class SelectLevelManager : MonoBehaviour {
    private GUIText bestScoreText;

    void Start()
    {
        GameObject menuWallpaper = GameObject.Find("menu-wallpaper");
        if (GameState.Instance.getMusicState())
        {
            menuWallpaper.GetComponent<AudioSource>().Play();
        }
        else
        {
            menuWallpaper.GetComponent<AudioSource>().Stop();
        }
        GameState.Instance.setScore(0);
        bestScoreText= GameObject.Find("bestScore").GetComponent<GUIText>();
        bestScoreText.text = "BEST SCORE: " + GameState.Instance.getBestScore().ToString();
        // Invoke finds the method by its name string, so renaming hideBanner would stop it being
        // called.
        Invoke("hideBanner",1f);
    }

    void hideBanner()
    {
        GameManager.Instance.hideBanner();
    }
    
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            //load menu scene
            GameState.Instance.loadLevel(Scenes.MainMenu.ToString());
        }
	}
}
