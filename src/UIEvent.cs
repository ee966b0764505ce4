/*
 * Holds public handlers for menu buttons. Each one either opens an external web page or loads a
 * scene through GameState, showing the banner before Options and Info and hiding it before level
 * select.
 */
using UnityEngine;

public class UIEvent : MonoBehaviour {

    public void OpenRevoRush()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.RevoRush");
    }
    public void BackToMain()
    {
        GameState.Instance.loadLevel(Scenes.MainMenu.ToString());
    }
    public void Play()
    {
        GameManager.Instance.hideBanner();
        GameState.Instance.loadLevel(Scenes.SelectLevel.ToString());
    }
    public void Options()
    {
        GameManager.Instance.showBanner();
        GameState.Instance.loadLevel(Scenes.Options.ToString());
    }

    public void Info()
    {
        GameManager.Instance.showBanner();
        GameState.Instance.loadLevel(Scenes.Info.ToString());
    }
    public void LikeFB()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio");        
    }
}
