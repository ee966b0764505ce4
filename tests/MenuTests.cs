using System.Linq;
using UnityEngine;
using Xunit;

// The start and the menu scenes.
public class MenuTests
{
    static GameObject[] Crates() => GameObject.FindGameObjectsWithTag("WoodCrates").Concat(GameObject.FindGameObjectsWithTag("NukeCrates")).ToArray();

    [Fact]
    public void StartSetsUpTheAdsAndOpensTheMainMenuWithItsMusic()
    {
        string printed = new Game().Start().Printed();
        Assert.Contains("[ads] heyzap started\n[ads] heyzap interstitial fetched at default", printed);
        Assert.Contains("[ads] banner loaded\n[ads] banner hidden\n[ads] interstitial requested", printed);
        Assert.Contains("[ads] banner shown", printed);
        Assert.Contains("[audio] menu-wallpaper play", printed);
        Assert.Equal("MainMenu", Engine.SceneName);
        Assert.NotNull(Game.Find("GameState"));
    }

    [Fact]
    public void CratesRainOnTheMainMenuAndAreOnlyRemovedOnTheGround()
    {
        Game game = new Game().Start("wait 0.9");
        Assert.Empty(Crates());
        game.Run("wait 0.2");
        GameObject first = Assert.Single(Crates());
        game.Run("wait 2");
        Assert.True(first == null);
        Assert.Single(Crates());
        Assert.Equal(0, GameState.Instance.getScore());
        Assert.Equal(3, GameState.Instance.getLives());
    }

    [Fact]
    public void MainMenuButtonsOpenTheirScenesWithClickAndBanner()
    {
        Game game = new Game().Start("tap2 play", "wait 1");
        Assert.Equal("MainMenu", Engine.SceneName);
        game.Run("tap share-facebook", "tap options", "wait 1");
        Assert.True(GameState.Instance.getShared());
        Assert.Contains("[audio] options play\n[ads] banner shown", game.Printed());
        Assert.Equal("Options", Engine.SceneName);
        GameState.Instance.setSoundState(false);
        game.Run("key escape", "tap info", "wait 1");
        string printed = game.Printed();
        Assert.DoesNotContain("[audio] info play", printed);
        Assert.Contains("[ads] banner shown", printed);
        Assert.Equal("Info", Engine.SceneName);
        GameState.Instance.setSoundState(true);
        game.Run("key escape", "tap play", "wait 1");
        Assert.Contains("[audio] play play\n[ads] banner hidden", game.Printed());
        Assert.Equal("SelectLevel", Engine.SceneName);
    }

    [Fact]
    public void UIButtonsLoadScenesAndOpenWebAddresses()
    {
        Game game = new Game().Start("click button-likefb", "click button-revorush");
        Assert.Contains("[device] open https://www.facebook.com/examplestudio", game.Printed());
        game.Run("click button-options");
        Assert.Equal("Options", Engine.SceneName);
        game.Run("click button-back", "click button-info");
        Assert.Equal("Info", Engine.SceneName);
        game.Run("click button-back", "click button-play");
        Assert.Equal("SelectLevel", Engine.SceneName);
    }

    [Fact]
    public void LevelSelectShowsBestScoreResetsScoreAndHidesTheBanner()
    {
        Game game = new Game().Start();
        GameState.Instance.setScore(50);
        game.Run("click button-play", "wait 0.5").Printed();
        Assert.Equal(0, GameState.Instance.getScore());
        Assert.Equal("BEST SCORE: 0", Game.Find("bestScore").GetComponent<GUIText>().text);
        Assert.Contains("[ads] banner hidden", game.Run("wait 1").Printed());
        game.Run("key escape");
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void LevelButtonsShowLocksAndStarsAndOnlyAnUnlockedTapLoads()
    {
        Game game = new Game().Start();
        GameState.Instance.saveRating(1, 2);
        game.Run("tap play", "wait 1");
        Assert.False(Game.Shown("pfLock"));
        Assert.True(Game.Shown("oneStar") && Game.Shown("twoStars") && !Game.Shown("threeStars"));
        Assert.True(Game.Find("level2").transform.FindChild("pfLock").GetComponent<Renderer>().enabled);
        GameState.Instance.minusLife();
        game.Run("tap level2", "swipe left", "wait 1");
        Assert.Equal("SelectLevel", Engine.SceneName);
        game.Run("swipe right", "wait 1", "tap level1", "wait 0.5");
        Assert.Equal("level1", Engine.SceneName);
        Assert.Equal(3, GameState.Instance.getLives());
    }

    [Fact]
    public void WorldButtonsAndSwipesMoveTheLevelStrip()
    {
        Game game = new Game().Start("tap play", "wait 1", "tap world-nukeTown", "wait 1");
        Assert.Equal(-14f, Game.Find("completeLevels").transform.position.x);
        game.Run("tap world-urban", "wait 1", "swipe left", "wait 1");
        Assert.Equal(-7f, Game.Find("completeLevels").transform.position.x);
        game.Run("swipe left", "wait 1");
        Assert.Equal(-14f, Game.Find("completeLevels").transform.position.x);
        game.Run("swipe right", "wait 1", "tap level4", "wait 1");
        Assert.Equal(-7f, Game.Find("completeLevels").transform.position.x);
    }

    [Fact]
    public void OptionsShowAndToggleTheSavedSettings()
    {
        Game game = new Game().Start("tap options", "wait 1");
        Assert.True(Game.Shown("check-music") && Game.Shown("check-sound") && !Game.Shown("check-vibration"));
        game.Printed();
        game.Run("tap check-music", "tap check-sound", "tap check-vibration", "tap logout-fb");
        Assert.Contains("[audio] menu-wallpaper stop", game.Printed());
        Assert.False(GameState.Instance.getMusicState() || GameState.Instance.getSoundState());
        Assert.True(GameState.Instance.getVibrationState() && Game.Shown("check-vibration"));
        Assert.Equal(-1f, Game.Find("login-fb").transform.position.y);
        Assert.Equal(5000f, Game.Find("logout-fb").transform.position.y);
        game.Run("tap check-music");
        Assert.Contains("[audio] menu-wallpaper play", game.Printed());
        game.Run("key escape");
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void InfoShowsAChartboostInterstitialAndGoesBack()
    {
        Game game = new Game().Start("tap info", "wait 1");
        Assert.Contains("[ads] chartboost interstitial shown at Home Screen", game.Printed());
        game.Run("key escape");
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void ProgressAndSettingsSurviveANewStart()
    {
        Game game = new Game().Start(Game.FinishLevel1);
        game.Run("tap select", "wait 1", "tap options", "wait 1", "tap check-music", "quit");
        string printed = game.Start("tap play", "wait 1").Printed();
        Assert.Contains("[audio] menu-wallpaper stop", printed);
        Assert.True(Game.Find("level1").transform.FindChild("threeStars").GetComponent<Renderer>().enabled);
        Assert.False(Game.Find("level2").transform.FindChild("pfLock").GetComponent<Renderer>().enabled);
        Assert.Equal(340, GameState.Instance.getBestScore());
    }
}
