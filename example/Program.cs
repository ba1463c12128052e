// Does the Unity engine's part for the game's scripts: builds the objects a scene would hold, fills
// their Inspector fields, calls Start, delivers clicks, taps and frames, and prints what each job did.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Only the name is set; the texture names are what the printout shows for the flag and sound
    /// icons.
    /// </summary>
    static Texture2D Tex(string name)
    {
        return new Texture2D { name = name };
    }

    /// <summary>
    /// Gives the script the GUITexture and AudioSource it sits beside on a scene button; unlike the
    /// tests' helper, this leaves the GUITexture's pixelInset at zero size, so its HitTest is false
    /// for every point until a section sets one.
    /// </summary>
    static T Add<T>(string name) where T : Component, new()
    {
        var gameObject = new GameObject(name);
        gameObject.AddComponent<GUITexture>();
        gameObject.AddComponent<AudioSource>();
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Starts hidden, so printing its active field afterwards shows whether a click turned it on.
    /// </summary>
    static GameObject Window(string name)
    {
        var window = new GameObject(name);
        window.SetActive(false);
        return window;
    }

    static void Main()
    {
        // One clip serves every button; AudioSource.PlayOneShot prints the object's name followed
        // by "would sound click".
        var click = new AudioClip { name = "click" };

        // Main menu: Quick_Match clicked with the mouse.
        var quickPlay = Add<mainmenu>("abtn_QuickPlay");
        // Fields are filled before Start, as the Inspector's values are in place before the engine
        // calls it.
        quickPlay.btn = Status.Quick_Match;
        quickPlay.btn_sound = click;
        quickPlay.Loaing_window = Window("Loading");
        quickPlay.Start();
        // Hover, then release. Application.platform stays WindowsPlayer here; the tests expect
        // mouse events to be ignored on Android.
        quickPlay.OnMouseEnter();
        quickPlay.OnMouseUp();
        // PlayerPrefs is one static dictionary, so the sound value read here is still there for
        // the camera-view section further down.
        Console.WriteLine("Main menu: Quick_Match clicked, loading window shown " + quickPlay.Loaing_window.active + ", level " + Application.loadedLevelName + ", prefs sound=" + PlayerPrefs.GetInt("sound") + " is_Quickmatch=" + PlayerPrefs.GetInt("is_Quickmatch"));

        // Flag selection in the EPL: next, then back twice, then play.
        PlayerPrefs.SetString("LeagueName", "EPL");
        // The two flag textures are shared by all three arrows and later by the result screen, so
        // each step sees the flags the previous one left.
        var playerFlag = new GameObject("player_Flag").AddComponent<GUITexture>();
        var oppoFlag = new GameObject("oppo_Flag").AddComponent<GUITexture>();
        Func<string, arrow_selection> arrow = tag =>
        {
            var button = Add<arrow_selection>(tag);
            // The tag gets the same string as the name; the printout reports the tag of each step.
            button.gameObject.tag = tag;
            button.btn_sound = click;
            // Only the CL and EPL sets are filled, and the league stored above is EPL; each set
            // has four flags, named CL0 to CL3 and EPL0 to EPL3.
            button.CL_Flag = Enumerable.Range(0, 4).Select(i => Tex("CL" + i)).ToArray();
            button.EPL_Flag = Enumerable.Range(0, 4).Select(i => Tex("EPL" + i)).ToArray();
            button.player_Flag = playerFlag;
            button.oppo_Flag = oppoFlag;
            button.Start();
            return button;
        };
        var next = arrow("player_next");
        var back = arrow("player_back");
        var playLeague = arrow("PlayLeagueBtn");
        var flags = "";
        // Each step is a press and a release; the tests expect the press to change the flags and
        // the release to put back the arrow's normal texture.
        foreach (var step in new[] { next, back, back })
        {
            step.OnMouseDown();
            step.OnMouseUp();
            flags += " " + step.gameObject.tag + " " + playerFlag.texture.name + " vs " + oppoFlag.texture.name + ";";
        }
        // Only a press: the tests expect PlayLeagueBtn to load LeaguesMatch on OnMouseDown.
        playLeague.OnMouseDown();
        Console.WriteLine("Flag selection (EPL):" + flags + " PlayLeagueBtn loads " + Application.loadedLevelName);

        // Play button.
        var play = Add<play_Match>("play");
        play.loading = Window("Loading");
        play.OnMouseDown();
        Console.WriteLine("Play button: loading shown " + play.loading.active + ", level " + Application.loadedLevelName);

        // Pause clicked with the mouse, Resume tapped.
        var pauseWindow = Window("pause_window");
        var pauseButton = Add<pause>("btn_pause");
        pauseButton.btn = statuss.Pause;
        // Both buttons own the same window, so Resume can hide what Pause showed.
        pauseButton.window_owned = pauseWindow;
        var resumeButton = Add<pause>("btn_resume");
        resumeButton.btn = statuss.Resume;
        resumeButton.window_owned = pauseWindow;
        // Resume's hit area runs from 100 to 164 on each axis; the tap at (120, 130) lies inside,
        // since 100 ≤ 120 < 164 and 100 ≤ 130 < 164.
        resumeButton.GetComponent<GUITexture>().pixelInset = new Rect(100f, 100f, 64f, 64f);
        pauseButton.OnMouseUp();
        // Captured now because Resume changes the same window and Time.timeScale.
        var paused = "Pause: window shown " + pauseWindow.active + ", timeScale " + Time.timeScale;
        // One touch in the Ended phase; Input.touches stays set until replaced, so it is cleared
        // right after the single Update that should see it.
        Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(120f, 130f) } };
        resumeButton.Update();
        Input.touches = new Touch[0];
        Console.WriteLine(paused + "; Resume tapped: window shown " + pauseWindow.active + ", timeScale " + Time.timeScale);

        // Match result: the player won 3 to 1.
        PlayerPrefs.SetInt("score_player", 3);
        PlayerPrefs.SetInt("score_opponent", 1);
        var result = new GameObject("result").AddComponent<next_haf>();
        // The result screen gets the flag objects the selection above left showing.
        result.flag_player = playerFlag;
        result.flag_opponent = oppoFlag;
        result.text_status = new GameObject("text_status").AddComponent<GUIText>();
        result.gameover_window = Window("gameover_window");
        result.next_btn = Window("next_btn");
        result.replay_btn = Window("replay_btn");
        result.vs = new GameObject("vs");
        // manage_window before winner, the same order the tests use.
        result.manage_window();
        result.winner();
        Console.WriteLine("Match result 3-1: \"" + result.text_status.text + "\", opponent flag shown " + oppoFlag.gameObject.active + ", next shown " + result.next_btn.active + ", replay shown " + result.replay_btn.active + ", scores " + PlayerPrefs.GetInt("score_player") + "-" + PlayerPrefs.GetInt("score_opponent") + ", opponentNum " + SetFlagsUniform.opponentNum);

        // Sound toggle clicked twice.
        var sound = Add<Sound>("sound");
        // The toggle's sound field is its own GUITexture, and sound_tex holds the speaker at index
        // 0 and the mute icon at 1. The speaker is shown before Start because the tests expect a
        // click on a texture of another name to do nothing.
        sound.sound = sound.GetComponent<GUITexture>();
        sound.sound_tex = new[] { Tex("SPEAKER"), Tex("MUTE") };
        sound.sound.texture = sound.sound_tex[0];
        sound.Start();
        sound.OnMouseDown();
        // Read between the two clicks, since the tests expect the second click to turn both values
        // back.
        var muted = "Sound: click -> pause " + AudioListener.pause + ", " + sound.sound.texture.name;
        sound.OnMouseDown();
        Console.WriteLine(muted + "; click -> pause " + AudioListener.pause + ", " + sound.sound.texture.name);

        // Camera-view button, with "sound" 1 from the main menu's first run.
        Console.WriteLine("Camera view button, sound=" + PlayerPrefs.GetInt("sound") + ":");
        var cameraButton = Add<cameraView>("camera_view");
        cameraButton.btn_sound = click;
        cameraButton.play_btn_sound();

        // Tilt ball: 50 frames with the phone tipped; the example moves the ball as physics would.
        var ball = new GameObject("ball");
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Collider>().bounds = new Bounds { extents = new Vector3(0.5f, 0.5f, 0.5f) };
        var roll = ball.AddComponent<RollABall>();
        roll.speed = 100f;
        // Tipped by -0.5 along y and held for all 50 frames.
        Input.acceleration = new Vector3(0f, -0.5f, 0f);
        roll.Start();
        // Time.deltaTime stays 0.02, so 50 frames are one second. Rigidbody here only changes its
        // velocity in AddForce, so the loop moves the ball by velocity × deltaTime between Update
        // and LateUpdate, as a physics step would.
        for (var frame = 0; frame < 50; frame++)
        {
            roll.Update();
            ball.transform.position = ball.transform.position + ball.GetComponent<Rigidbody>().velocity * Time.deltaTime;
            roll.LateUpdate();
        }
        Console.WriteLine("Tilt ball after 50 frames: velocity " + Show(ball.GetComponent<Rigidbody>().velocity) + ", position " + Show(ball.transform.position) + ", its up now " + Show(ball.transform.up));

        // Follow camera: 30 frames toward a target at (4, 2, 0).
        var follow = new GameObject("Main Camera").AddComponent<SmoothFollow2D>();
        follow.transform.position = new Vector3(0f, 0f, -10f);
        follow.target = new GameObject("player").transform;
        follow.target.position = new Vector3(4f, 2f, 0f);
        follow.Start();
        // 30 frames of 0.02 s make 0.6 s of following.
        for (var frame = 0; frame < 30; frame++)
            follow.Update();
        Console.WriteLine("Follow camera after 30 frames: " + Show(follow.transform.position));

        // Oblique near plane: the ground y = -1 seen from a camera at (0, 0, 10).
        var camera = new GameObject("Water Camera").AddComponent<Camera>();
        // Indexes are row + 4 × column: 0, 5 and 10 are on the diagonal, 11 is row 3 column 2, and
        // 14 is row 2 column 3.
        var projection = new Matrix4x4();
        projection[0] = 1.732f;
        projection[5] = 1.732f;
        projection[10] = -1.0006f;
        projection[11] = -1f;
        projection[14] = -0.6002f;
        camera.projectionMatrix = projection;
        // An identity matrix with [14], row 2 column 3, at -10: a point at world z = 10 lands at
        // camera z = 0, which puts the camera at (0, 0, 10).
        var view = new Matrix4x4();
        view[0] = view[5] = view[10] = view[15] = 1f;
        view[14] = -10f;
        camera.worldToCameraMatrix = view;
        var oblique = camera.gameObject.AddComponent<ObliqueNear>();
        oblique.plane = new GameObject("ground").transform;
        oblique.plane.position = new Vector3(0f, -1f, 0f);
        oblique.OnPreCull();
        var m = camera.projectionMatrix;
        // m[2], m[6], m[10] and m[14] are row 2 across columns 0 to 3, the projection's third row.
        Console.WriteLine("Oblique near plane: projection's third row " + m[2] + ", " + m[6] + ", " + m[10] + ", " + m[14]);
    }

    /// <summary>
    /// Up to three decimals with trailing zeros dropped: 1.5 prints as 1.5 and 2 as 2.
    /// </summary>
    static string Show(Vector3 v)
    {
        return "(" + v.x.ToString("0.###") + ", " + v.y.ToString("0.###") + ", " + v.z.ToString("0.###") + ")";
    }
}
