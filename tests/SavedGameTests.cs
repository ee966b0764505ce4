/*
 * Tests that starting the game builds default progress and settings, saves them as JSON under the
 * "gameData" preference, and that rating and unlocking rules hold after a later start.
 */
using LitJson;
using UnityEngine;
using Xunit;

public class SavedGameTests
{
    [Fact]
    public void FirstStartCreatesAndSavesTheGameData()
    {
        new Game().Start();
        GameState state = GameState.Instance;
        Assert.Equal(100, state.getLevels().Count);
        // Levels are numbered from 1, and only level 1 begins unlocked.
        Assert.Equal(new[] { 1 }, state.getLevels().FindAll(l => !l.locked).ConvertAll(l => l.level));
        Assert.Equal(3, state.getWorlds().Count);
        Assert.True(state.getMusicState() && state.getSoundState() && !state.getVibrationState());
        Assert.Equal(0, state.getBestScore());
        // Reads the stored JSON back to check that starting also saved the data.
        GameDataModel saved = JsonMapper.ToObject<GameDataModel>(PlayerPrefs.GetString("gameData"));
        Assert.Equal(100, saved.levels.Count);
        Assert.True(saved.settings.music);
    }

    [Fact]
    public void RatingsOnlyRiseUnlocksStayInRangeAndALaterStartReadsThemBack()
    {
        Game game = new Game().Start();
        GameState.Instance.saveRating(1, 2);
        // A lower rating after a higher one must not replace it.
        GameState.Instance.saveRating(1, 1);
        // Levels 0 and 101 fall outside 1 to 100 and must change nothing.
        GameState.Instance.unLockLevel(0);
        GameState.Instance.unLockLevel(101);
        GameState.Instance.unLockLevel(100);
        game.Start();
        Assert.Equal(2, GameState.Instance.getLevels()[0].rating);
        Assert.False(GameState.Instance.getLevels()[99].locked);
        // Only level 1 and level 100 are unlocked, so the out-of-range calls were ignored.
        Assert.Equal(2, GameState.Instance.getLevels().FindAll(l => !l.locked).Count);
    }
}
