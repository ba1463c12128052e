/*
 * Checks the main-menu buttons, the flag-selection arrows and the play button by building each as
 * a scene button, filling its fields and calling its event methods directly. Expectations are read
 * from the level name, which windows are active, PlayerPrefs, the GUITexture's current texture and
 * lines written to standard output. HostTest resets the static engine state before each case, but
 * the arrows' static flag numbers and the two shared flag textures carry over.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MainMenuTests : HostTest
{
    /// <summary>
    /// Kept as shared instances so Assert.Same can tell which texture a button shows.
    /// </summary>
    private static readonly Texture2D normal = Tex("normal"), selected = Tex("selected");

    /// <summary>
    /// Both windows start hidden; fields first, Start last.
    /// </summary>
    private static mainmenu Menu(Status btn)
    {
        var menu = Add<mainmenu>(btn.ToString());
        menu.btn = btn;
        menu.btn_sound = click;
        menu.normal_texture = normal;
        menu.selectr_texture = selected;
        menu.Loaing_window = new GameObject("Loading");
        menu.Loaing_window.active = false;
        menu.Help_window = new GameObject("Help");
        menu.Help_window.active = false;
        menu.Start();
        return menu;
    }

    [Fact]
    public void StartStoresTheSelectionAndSoundOnlyOnTheFirstRun()
    {
        // The first Start is expected to copy these static numbers and a sound value of 1 into
        // PlayerPrefs. The second, with the keys already stored, is expected to leave 2 and the 0
        // set here untouched, though flag_player_no is now 4.
        arrow_selection.flag_player_no = 2;
        arrow_selection.flag_opponent_no = 3;
        Menu(Status.Back);
        Assert.Equal(new[] { 2, 3, 1 }, new[] { PlayerPrefs.GetInt("flag_player_no"), PlayerPrefs.GetInt("flag_oplayer_no"), PlayerPrefs.GetInt("sound") });

        PlayerPrefs.SetInt("sound", 0);
        arrow_selection.flag_player_no = 4;
        Menu(Status.Back);
        Assert.Equal(new[] { 2, 0 }, new[] { PlayerPrefs.GetInt("flag_player_no"), PlayerPrefs.GetInt("sound") });
    }

    /// <summary>
    /// Columns are the button, the is_tounament_team_set value, the expected level, the loading and
    /// help windows, is_Quickmatch, and a piece of the page address expected in the output.
    /// is_Quickmatch is seeded to -1, so an expected -1 means it was not written; team set 0 sends
    /// Play_tounament to tounament_1, and 1 sends it to tounament_2.
    /// </summary>
    [Theory]
    [InlineData(Status.Quick_Match, 0, "Quickplay", true, false, 1, null)]
    [InlineData(Status.Play_quick_match, 0, "setting", true, false, 1, null)]
    [InlineData(Status.Play_tounament, 0, "tounament_1", true, false, 0, null)]
    [InlineData(Status.Play_tounament, 1, "tounament_2", true, false, 0, null)]
    [InlineData(Status.Tournament, 1, "tounament_2", true, false, 0, null)]
    [InlineData(Status.Back, 0, "Menu", true, false, -1, null)]
    [InlineData(Status.New_tounament, 1, "tounament_1", true, false, -1, null)]
    [InlineData(Status.Setting, 0, "setting", true, false, -1, null)]
    [InlineData(Status.Helps, 0, "", false, true, -1, null)]
    [InlineData(Status.Rating, 0, "", false, false, -1, "store/apps/details?id=")]
    [InlineData(Status.MoreGames, 0, "", false, false, -1, "store/apps/developer?id=")]
    public void AClickRunsTheButtonsAction(Status btn, int teamSet, string level, bool loading, bool help, int quickmatch, string page)
    {
        var menu = Menu(btn);
        PlayerPrefs.SetInt("is_tounament_team_set", teamSet);
        PlayerPrefs.SetInt("is_Quickmatch", -1);

        var said = Output(menu.OnMouseUp);

        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(loading, menu.Loaing_window.active);
        Assert.Equal(help, menu.Help_window.active);
        Assert.Equal(quickmatch, PlayerPrefs.GetInt("is_Quickmatch"));
        // With no page, the output must not mention the browser at all.
        Assert.Equal(page != null, said.Contains(page ?? "browser"));
    }

    [Fact]
    public void TheLockIgnoresASecondClickUntilResetButNotATouch()
    {
        // The help click is expected to lock the menu, so the back click right after loads
        // nothing. A tap through Update still goes through, and running reset, which
        // StartCoroutine finishes at once, lets the next click load Menu again.
        var help = Menu(Status.Helps);
        var back = Menu(Status.Back);
        help.OnMouseUp();
        back.OnMouseUp();
        Assert.Equal("", Application.loadedLevelName);

        Touch(TouchPhase.Ended, 50f, 50f);
        back.Update();
        Assert.Equal("Menu", Application.loadedLevelName);

        Application.loadedLevelName = "";
        // Touches are cleared so only the mouse click can load the level.
        Input.touches = new Touch[0];
        back.StartCoroutine(back.reset());
        back.OnMouseUp();
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void ATouchHighlightsOnTheButtonAndRunsNothingWhenItEndsOffIt()
    {
        PlayerPrefs.SetInt("sound", 1);
        var back = Menu(Status.Back);
        // Began inside the 100 by 100 area sounds the click and shows the selected texture. Ended
        // at x = 150 is outside, so the normal texture returns and no level loads.
        Touch(TouchPhase.Began, 50f, 50f);
        Assert.Contains("would sound click", Output(back.Update));
        Assert.Same(selected, back.GetComponent<GUITexture>().texture);

        Touch(TouchPhase.Ended, 150f, 50f);
        back.Update();
        Assert.Same(normal, back.GetComponent<GUITexture>().texture);
        Assert.Equal("", Application.loadedLevelName);
    }

    [Fact]
    public void OnAndroidTheMouseDoesNothing()
    {
        Application.platform = RuntimePlatform.Android;
        var back = Menu(Status.Back);
        back.OnMouseEnter();
        back.OnMouseUp();
        // No texture was ever set, so null shows that the hover did nothing.
        Assert.Null(back.GetComponent<GUITexture>().texture);
        Assert.Equal("", Application.loadedLevelName);
    }

    [Fact]
    public void EscapeQuitsOnlyThroughTheRatingButton()
    {
        var rating = Menu(Status.Rating);
        var back = Menu(Status.Back);
        // Escape is held for both Updates; only the Rating button is expected to print the quit
        // line.
        Input.keysDown.Add(KeyCode.Escape);
        Assert.Equal("", Output(back.Update));
        Assert.Contains("would quit", Output(rating.Update));
    }

    [Theory]
    [InlineData(Status.Quick_Match, 5)]
    [InlineData(Status.Tournament, 5)]
    [InlineData(Status.Setting, 5)]
    [InlineData(Status.Back, 0)]
    public void ExitAnimationsPlayOnlyForTheButtonsThatLeaveTheMenu(Status btn, int played)
    {
        // A root named mainmenu with five child buttons, so their paths joined from the root read
        // mainmenu/abtn_QuickPlay and so on; each child's Animation prints "would play" and the
        // clip name.
        var root = new GameObject("mainmenu");
        foreach (var name in new[] { "abtn_QuickPlay", "abtn_tournament", "abtn_setting", "abtn_hellp", "abtn_more" })
        {
            var button = new GameObject(name);
            button.transform.parent = root.transform;
            button.AddComponent<Animation>();
        }
        var said = Output(Menu(btn).btn_animtions);
        // Quick_Match, Tournament and Setting expect one out_ animation per child; Back expects
        // none.
        Assert.Equal(played, Regex.Matches(said, "would play out_").Count);
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(0, false)]
    public void HoverHighlightsAndSoundsOnlyWhenSoundIsOn(int sound, bool sounds)
    {
        var back = Menu(Status.Back);
        // Sound is set after Start, so the expectation follows the value at hover time.
        PlayerPrefs.SetInt("sound", sound);
        Assert.Equal(sounds, Output(back.OnMouseEnter).Contains("would sound click"));
        Assert.Same(selected, back.GetComponent<GUITexture>().texture);
        back.OnMouseExit();
        Assert.Same(normal, back.GetComponent<GUITexture>().texture);
    }
}

public class FlagSelectionTests : HostTest
{
    /// <summary>
    /// Static, so every arrow in every case writes to the same two textures.
    /// </summary>
    private static readonly GUITexture playerFlag = new GameObject("player_Flag").AddComponent<GUITexture>();
    private static readonly GUITexture oppoFlag = new GameObject("oppo_Flag").AddComponent<GUITexture>();

    private static Texture2D[] Flags(string league, int count)
    {
        return Enumerable.Range(0, count).Select(i => Tex(league + i)).ToArray();
    }

    private static arrow_selection Arrow(string league, string tag)
    {
        // The league is stored before Start, which is expected to pick the flag set from it.
        PlayerPrefs.SetString("LeagueName", league);
        var arrow = Add<arrow_selection>(tag);
        arrow.gameObject.tag = tag;
        arrow.normal_texture = Tex("normal");
        arrow.selectr_texture = Tex("selected");
        arrow.CL_Flag = Flags("CL", 4);
        arrow.EPL_Flag = Flags("EPL", 4);
        arrow.GFL_Flag = Flags("GFL", 4);
        arrow.SFL_Flag = Flags("SFL", 4);
        // The Worldcup set has six flags; the others have four.
        arrow.WORLD_Flag = Flags("Worldcup", 6);
        arrow.player_Flag = playerFlag;
        arrow.oppo_Flag = oppoFlag;
        arrow.Start();
        return arrow;
    }

    private static string Shown()
    {
        return playerFlag.texture.name + " vs " + oppoFlag.texture.name;
    }

    [Theory]
    [InlineData("CL")]
    [InlineData("EPL")]
    [InlineData("GFL")]
    [InlineData("SFL")]
    [InlineData("Worldcup")]
    public void TheLeagueChoosesTheFlags(string league)
    {
        Arrow(league, "player_next");
        // Start is expected to show flag 0 against flag 1 of the chosen set.
        Assert.Equal(league + "0 vs " + league + "1", Shown());
    }

    [Fact]
    public void BackFromTheFirstFlagWrapsToTheLastAgainstFlagZero()
    {
        var back = Arrow("EPL", "player_back");
        back.OnMouseDown();
        // From flag 0, back wraps to flag 3, the last of four, and the opponent moves to flag 0.
        Assert.Equal("EPL3 vs EPL0", Shown());
        Assert.Equal("selected", back.GetComponent<GUITexture>().texture.name);
        back.OnMouseUp();
        Assert.Equal("normal", back.GetComponent<GUITexture>().texture.name);
    }

    [Fact]
    public void NextPastTheLastFlagWrapsToZero()
    {
        var next = Arrow("Worldcup", "player_next");
        next.OnMouseDown();
        Assert.Equal("Worldcup1 vs Worldcup0", Shown());
        // Worldcup has six flags: one next gives 1, and five more give 6, which wraps to 0, with
        // the opponent back at 1.
        for (var i = 0; i < 5; i++)
            next.OnMouseDown();
        Assert.Equal("Worldcup0 vs Worldcup1", Shown());
    }

    [Fact]
    public void PlayLeagueButtonLoadsTheLeagueMatch()
    {
        Arrow("CL", "PlayLeagueBtn").OnMouseDown();
        Assert.Equal("LeaguesMatch", Application.loadedLevelName);
    }
}

public class PlayButtonTests : HostTest
{
    [Fact]
    public void AClickShowsTheLoadingOverlayAndLoadsTheLeagueMatch()
    {
        var play = Add<play_Match>("play");
        play.loading = new GameObject("loading");
        play.loading.SetActive(false);
        play.OnMouseDown();
        // A single OnMouseDown is expected both to show the loading object and to load
        // LeaguesMatch.
        Assert.True(play.loading.active);
        Assert.Equal("LeaguesMatch", Application.loadedLevelName);
    }
}
