/*
 * Checks the pause, match-result, sound-toggle and camera-view scripts by filling their fields by
 * hand and calling their event methods the way the engine would. Each case then reads what the
 * script left in PlayerPrefs, Time.timeScale, SetFlagsUniform.opponentNum, the owned objects'
 * active flags and standard output. Every class starts from HostTest's reset of that static state,
 * and cases seed values a button could change or keep, so a column of expected numbers shows which
 * it did.
 */
using UnityEngine;
using Xunit;

public class PauseTests : HostTest
{
    /// <summary>
    /// Fields first, Start last; the window starts shown or hidden as asked.
    /// </summary>
    private static pause Button(statuss btn, bool windowShown)
    {
        var button = Add<pause>(btn.ToString());
        button.btn = btn;
        button.btn_sound = click;
        button.window_owned = new GameObject("window");
        button.window_owned.active = windowShown;
        button.Start();
        return button;
    }

    /// <summary>
    /// Columns are the expected timeScale, window state, level, is_match_start, both scores and
    /// opponent number. The seeds below are 0.5, 7, 2 and 3, so an expected 7 means is_match_start
    /// was left alone, and a 0 or 1 means it was written.
    /// </summary>
    [Theory]
    [InlineData(statuss.Resume, 1f, false, "", 7, 2, 3)]
    [InlineData(statuss.Pause, 0f, true, "", 7, 2, 3)]
    [InlineData(statuss.Mainmenu, 1f, null, "Menu", 1, 0, 0)]
    [InlineData(statuss.Next, 1f, null, "LeaguesMatch", 1, 2, 3)]
    [InlineData(statuss.Next_half, 1f, null, "LeaguesMatch", 0, 2, 3)]
    [InlineData(statuss.Replay, 1f, null, "LeaguesMatch", 1, 0, 3)]
    public void AClickRunsTheButtonsAction(statuss btn, float timeScale, bool? window, string level, int matchStart, int score, int opponent)
    {
        // A window value of true starts the window hidden and expects it shown; false does the
        // reverse; null starts it hidden and expects it still hidden. For Pause, !(true) gives
        // hidden, then shown after the click.
        var button = Button(btn, !(window ?? true));
        Time.timeScale = 0.5f;
        PlayerPrefs.SetInt("is_match_start", 7);
        PlayerPrefs.SetInt("score_player", 2);
        PlayerPrefs.SetInt("score_opponent", 2);
        SetFlagsUniform.opponentNum = 3;

        button.OnMouseUp();

        Assert.Equal(timeScale, Time.timeScale);
        Assert.Equal(window ?? false, button.window_owned.active);
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(matchStart, PlayerPrefs.GetInt("is_match_start"));
        // Both scores are seeded to 2 and compared with one column, so either both are kept or
        // both are reset to 0.
        Assert.Equal(new[] { score, score }, new[] { PlayerPrefs.GetInt("score_player"), PlayerPrefs.GetInt("score_opponent") });
        Assert.Equal(opponent, SetFlagsUniform.opponentNum);
    }

    [Fact]
    public void PauseIsRefusedOnceTheGameIsOver()
    {
        // Set before the button is built and started.
        PlayerPrefs.SetInt("is_game_over", 1);
        var button = Button(statuss.Pause, false);
        button.OnMouseUp();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(button.window_owned.active);
    }

    [Fact]
    public void OnlyTheOverReplayButtonResetsTheOpponent()
    {
        SetFlagsUniform.opponentNum = 3;
        var replay = Button(statuss.Replay, false);
        // Only this tag differs from the theory's Replay row, which expects opponentNum 3 to stay.
        replay.gameObject.tag = "over_replay";
        replay.OnMouseUp();
        Assert.Equal(0, SetFlagsUniform.opponentNum);
    }

    [Fact]
    public void ATapOnTheButtonRunsItsActionAndOneEndedOffItDoesNot()
    {
        var button = Button(statuss.Next, false);
        // HostTest's buttons cover x and y from 0 up to but not including 100, so x = 150 misses
        // and x = 50 hits.
        Touch(TouchPhase.Ended, 150f, 50f);
        button.Update();
        Assert.Equal("", Application.loadedLevelName);

        Touch(TouchPhase.Ended, 50f, 50f);
        button.Update();
        Assert.Equal("LeaguesMatch", Application.loadedLevelName);
    }
}

public class MatchResultTests : HostTest
{
    /// <summary>
    /// Either winner shows "  Winner"; the flag columns tell which side won, and replay is expected
    /// exactly when next is not. With the seeds below (tournament 3, team set 1, saved opponent 5,
    /// static opponent 2), a 3-1 win expects 3, 3, 1, 5, a 0-2 loss expects 2, 4, 1, 0, and a draw
    /// expects 2, 0, 0, 5.
    /// </summary>
    [Theory]
    [InlineData(3, 1, "  Winner", true, false, true, 3, 3, 1, 5)]
    [InlineData(0, 2, "  Winner", false, true, false, 2, 4, 1, 0)]
    [InlineData(1, 1, "WithDraw !", true, true, false, 2, 0, 0, 5)]
    public void TheResultShowsTheWinnerAndKeepsTheTournament(int player, int opponent, string text, bool playerFlag, bool opponentFlag, bool next, int opponentNum, int tournament, int teamSet, int savedOpponent)
    {
        PlayerPrefs.SetInt("score_player", player);
        PlayerPrefs.SetInt("score_opponent", opponent);
        PlayerPrefs.SetInt("tounament_status", 3);
        PlayerPrefs.SetInt("is_tounament_team_set", 1);
        PlayerPrefs.SetInt("opponentNum", 5);
        SetFlagsUniform.opponentNum = 2;
        var result = new GameObject("result").AddComponent<next_haf>();
        result.flag_player = new GameObject("flag_player").AddComponent<GUITexture>();
        result.flag_opponent = new GameObject("flag_opponent").AddComponent<GUITexture>();
        result.text_status = new GameObject("text_status").AddComponent<GUIText>();
        result.gameover_window = new GameObject("gameover_window");
        result.gameover_window.active = false;
        result.next_btn = new GameObject("next_btn");
        result.replay_btn = new GameObject("replay_btn");
        result.vs = new GameObject("vs");

        result.manage_window();
        result.winner();

        Assert.Equal(text, result.text_status.text);
        Assert.True(result.gameover_window.active);
        Assert.Equal(new[] { playerFlag, opponentFlag, next, !next }, new[] { result.flag_player.gameObject.active, result.flag_opponent.gameObject.active, result.next_btn.active, result.replay_btn.active });
        Assert.Equal(new[] { 0, 0 }, new[] { PlayerPrefs.GetInt("score_player"), PlayerPrefs.GetInt("score_opponent") });
        Assert.Equal(new[] { opponentNum, tournament, teamSet, savedOpponent }, new[] { SetFlagsUniform.opponentNum, PlayerPrefs.GetInt("tounament_status"), PlayerPrefs.GetInt("is_tounament_team_set"), PlayerPrefs.GetInt("opponentNum") });
    }
}

public class SoundTests : HostTest
{
    private static Sound Toggle(string shown)
    {
        var toggle = Add<Sound>("sound");
        toggle.sound = toggle.GetComponent<GUITexture>();
        toggle.sound_tex = new[] { Tex("SPEAKER"), Tex("MUTE") };
        toggle.sound.texture = Tex(shown);
        toggle.Start();
        return toggle;
    }

    [Fact]
    public void StartShowsMuteWhenPausedAndClicksToggleTheListener()
    {
        // Paused before Start, so Start is expected to swap the shown SPEAKER for MUTE.
        AudioListener.pause = true;
        var toggle = Toggle("SPEAKER");
        Assert.Equal("MUTE", toggle.sound.texture.name);
        toggle.OnMouseDown();
        Assert.False(AudioListener.pause);
        Assert.Equal("SPEAKER", toggle.sound.texture.name);
        toggle.OnMouseDown();
        Assert.True(AudioListener.pause);
        Assert.Equal("MUTE", toggle.sound.texture.name);
    }

    [Fact]
    public void AClickOnATextureOfAnotherNameDoesNothing()
    {
        // A texture named neither SPEAKER nor MUTE is expected to block the toggle.
        var toggle = Toggle("OTHER");
        toggle.OnMouseDown();
        Assert.False(AudioListener.pause);
        Assert.Equal("OTHER", toggle.sound.texture.name);
    }
}

public class CameraViewTests : HostTest
{
    [Theory]
    [InlineData(1, true)]
    [InlineData(0, false)]
    public void TheButtonSoundsOnlyWhenSoundIsOn(int sound, bool sounds)
    {
        PlayerPrefs.SetInt("sound", sound);
        var button = Add<cameraView>("camera_view");
        button.btn_sound = click;
        // Output captures what PlayOneShot prints during the call.
        Assert.Equal(sounds, Output(button.play_btn_sound).Contains("would sound click"));
    }
}
