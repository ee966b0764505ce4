using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Playing a level, its panels and its effects.
public class LevelTests
{
    static string Text(string name) => Game.Find(name).GetComponent<GUIText>()?.text ?? Game.Find(name).GetComponent<Text>().text;

    // Level 2 (even) lost: the wood under its three nuke crates tapped away.
    static readonly string[] LoseLevel2 = { "tap wood1", "wait 1.5", "tap wood2", "wait 1.5", "tap wood3", "wait 1.5" };

    [Fact]
    public void TappingWoodAndIceCratesScoresAndBreaksThem()
    {
        Game game = new Game().Start("tap play", "wait 1", "tap level1", "wait 0.5");
        Assert.Contains("[audio] background play", game.Printed());
        Assert.Equal("0", Text("ScoreText"));
        Assert.Equal("L1", Text("LevelText"));
        game.Run("tap wood1", "tap2 pfIceSmall", "tap pfIceSmall", "wait 0.1");
        Assert.Equal("10", Text("ScoreText"));
        Assert.Contains("[audio] Effects/pfCrateExplode(Clone) play", game.Printed());
        Assert.Null(Game.Find("wood1"));
        Assert.True(Game.Shown("crack"));
        Assert.NotNull(Game.Find("Effects/pfIceCracked(Clone)"));
        game.Run("tap pfIceSmall", "wait 0.1");
        Assert.Null(Game.Find("pfIceSmall"));
        Assert.Equal(20, GameState.Instance.getScore());
        game.Run("wait 6");
        Assert.Null(Game.Find("Effects/pfCrateExplode(Clone)"));
        game.Run("key escape");
        Assert.Equal("SelectLevel", Engine.SceneName);
    }

    [Fact]
    public void NukeCratesOnTheGroundCostLivesShakeTheCameraAndEndTheGame()
    {
        Game game = new Game().Start(Game.FinishLevel1);
        GameState.Instance.setVibrationState(true);
        string printed = game.Run("tap next", "wait 1", "tap wood1", "wait 1").Printed();
        Assert.Equal(2, GameState.Instance.getLives());
        Assert.Null(Game.Find("pfNukeIcon1"));
        Assert.NotNull(Game.Find("pfNukeIcon2"));
        Assert.NotEqual(0f, Game.Find("mainCamera").transform.position.x);
        Assert.Contains("[device] vibrate", printed);
        Assert.Contains("[audio] pfExplosion(Clone) play", printed);
        game.Run("wait 0.7");
        Assert.Equal(360, GameState.Instance.getScore());
        Assert.Null(Game.Find("pfExplosion(Clone)"));
        game.Run("wait 1");
        Assert.Equal(new Vector3(0f, 0f, -10f).ToString(), Game.Find("mainCamera").transform.position.ToString());
        game.Run("tap wood2", "wait 1.5");
        Assert.Null(Game.Find("pfNukeIcon2"));
        game.Run("tap wood3", "wait 1");
        Assert.True(GameState.Instance.isGameOver());
        Assert.Null(Game.Find("pfNukeIcon3"));
    }

    [Fact]
    public void GameOverPanelSavesBestScoreAndShowsAnInterstitialEverySecondTime()
    {
        Game game = new Game().Start(Game.FinishLevel1);
        game.Run("tap next", "wait 1").Run(LoseLevel2).Printed();
        Assert.Null(Game.Find("pfGameOver(Clone)"));
        string printed = game.Run("wait 1").Printed();
        Assert.Contains("[ads] banner shown", printed);
        Assert.DoesNotContain("interstitial shown", printed);
        Assert.Equal("BEST SCORE 380", Text("bestScore"));
        Assert.Equal("SCORE 380", Text("currentScore"));
        Assert.True(Game.Shown("pow-md"));
        Assert.Equal(0, GameState.Instance.getLevels()[1].rating);
        game.Run("tap restart", "wait 0.5");
        Assert.Equal("level2", Engine.SceneName);
        Assert.Equal(0, GameState.Instance.getScore());
        Assert.Equal(3, GameState.Instance.getLives());
        printed = game.Run(LoseLevel2).Run("wait 1").Printed();
        Assert.Contains("[ads] interstitial shown\n[ads] chartboost interstitial shown at Home Screen\n[ads] banner shown", printed);
        Assert.False(Game.Shown("pow-md"));
        Assert.Equal("BEST SCORE 380", Text("bestScore"));
        Assert.Contains("[ads] interstitial hidden and destroyed\n[ads] interstitial requested", game.Run("tap restart").Printed());
        game.Run("wait 0.5", "tap wood1", "tap wood2", "tap wood3", "wait 3", "tap select", "wait 0.5");
        Assert.Equal("MainMenu", Engine.SceneName);
        Assert.False(GameState.Instance.isGameOver());
    }

    [Fact]
    public void FinishingALevelSavesTheRatingUnlocksTheNextAndAddsBonusPoints()
    {
        Game game = new Game().Start(Game.FinishLevel1[..^1]);
        game.Run("wait 1");
        Assert.Null(Game.Find("levelInfo"));
        string printed = game.Run("wait 3.5").Printed();
        Assert.Contains("[ads] banner shown", printed);
        Assert.Equal("LEVEL 1", Text("levelInfo"));
        Assert.NotNull(Game.Find("threeStars"));
        Assert.Null(Game.Find("twoStars"));
        Assert.Contains("[audio] threeStars play", printed);
        Assert.Equal("SCORE 340", Text("currentScore"));
        Assert.Equal("BEST SCORE 340", Text("bestScore"));
        Assert.True(Game.Shown("pow-md"));
        Assert.NotNull(Game.Find("Effects/pfBonusPoints(Clone)"));
        Assert.Equal(3, GameState.Instance.getLevels()[0].rating);
        Assert.False(GameState.Instance.getLevels()[1].locked);
        printed = game.Run("tap next", "wait 0.5").Printed();
        Assert.Equal(1, printed.Split("[audio] next play").Length - 1);
        Assert.Equal("level2", Engine.SceneName);
        Assert.Equal("340", Text("ScoreText"));
    }

    [Fact]
    public void EffectsSortFadeStretchBlowAndCarry()
    {
        Game game = new Game().Start("wait 0.5");
        Assert.Equal(0.75f, Game.Find("title").transform.localScale.x, 3);
        Assert.InRange(Game.Find("fader").GetComponent<GUITexture>().color.a, 0f, 0.99f);
        game.Run("tap play", "wait 1", "tap level1", "wait 1.5");
        Assert.Equal(6.5f, Game.Find("pfIceMedium").transform.position.x, 3);
        game.Run("tap pfIceSmall", "tap pfIceSmall", "wait 0.6");
        Assert.Equal("movingPlatform", Game.Find("nuke2").transform.parent.name);
        Renderer blast = Game.Find("Effects/pfCrateExplode(Clone)").GetComponent<Renderer>();
        Assert.Equal(("Foreground", 25), (blast.sortingLayerName, blast.sortingOrder));
        game.Run("tap wood1", "wait 0.5");
        Assert.NotNull(Game.Find("score"));
        game.Run("wait 0.5");
        Assert.Null(Game.Find("score"));
        game.Run("tap pfIceMedium", "tap pfIceMedium", "tap wood2", "wait 5");
        Renderer bonus = Game.Find("Effects/pfBonusPoints(Clone)").GetComponent<Renderer>();
        Assert.Equal(("Foreground", 5), (bonus.sortingLayerName, bonus.sortingOrder));
    }
}
