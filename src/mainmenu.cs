/*
 * Handles one menu button whose Status value decides what releasing it does. On Android, touches
 * in Update highlight and trigger it, and on other platforms the mouse callbacks do. A release
 * runs the ActionUp coroutine, which writes PlayerPrefs flags and loads another scene, sometimes
 * after a short delay. The static is_btn_press is shared by all buttons, and once set it makes
 * mouse releases on any button be ignored until it is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// There is one value per button kind. Rating and MoreGames open store pages instead of loading a
/// scene.
/// </summary>
public enum Status
{
    Play_quick_match,
    Play_tounament,
    Quick_Match,
    Tournament,
    Back,
    New_tounament,
    MoreGames,
    Rating,
    Setting,
    Helps,
}

[System.Serializable]
public partial class mainmenu : MonoBehaviour
{

    public Texture2D normal_texture, selectr_texture;
    public AudioClip btn_sound;
    public Status btn = Status.Play_quick_match;

    /// <summary>
    /// Most ActionUp cases set this. Only the mouse path checks it, and reset clears it after half
    /// a second.
    /// </summary>
    public static bool is_btn_press;
    public GameObject Loaing_window;
    public GameObject Help_window;
    public void Start()
    {
        is_btn_press = false;
        // A missing flag_player_no means this is the first run with no preferences yet, so default
        // flag choices are written and sound is turned on.
        PlayerPrefs.SetInt("is_match_start", 1);
        if (!PlayerPrefs.HasKey("flag_player_no"))
        {
            PlayerPrefs.SetInt("flag_player_no", arrow_selection.flag_player_no);
            PlayerPrefs.SetInt("flag_oplayer_no", arrow_selection.flag_opponent_no);
            PlayerPrefs.SetInt("sound", 1);

        }
    }

    public void play_btn_sound()
    {
        // Sound plays only when the preference is exactly 1, so a missing key keeps the buttons
        // silent.
        if (PlayerPrefs.GetInt("sound") == 1)
            GetComponent<AudioSource>().PlayOneShot(btn_sound);
    }

    public void Update()
    {
        if (Input.touchCount > 0)
        {
            // A touch beginning on the button highlights it, and a touch ending on it fires the
            // action. Any touch that ends restores the normal texture, even off the button.
            for (int i = 0; i < Input.touchCount; i++)
            {
                var t = Input.GetTouch(i);
                if (t.phase == TouchPhase.Began)
                {
                    if (GetComponent<GUITexture>().HitTest(t.position))
                    {
                        GetComponent<GUITexture>().texture = selectr_texture;
                        play_btn_sound();
                    }
                }
                if (t.phase == TouchPhase.Ended)
                {
                    if (GetComponent<GUITexture>().HitTest(t.position))
                    {
                        StartCoroutine(ActionUp());
                    }
                    GetComponent<GUITexture>().texture = normal_texture;
                }
            }
        }
        // Only the Rating button instance listens for Escape, so quitting is handled by one button
        // rather than every one.
        if (btn == Status.Rating)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
                Application.Quit();
        }
    }

    public void OnMouseEnter()
    {
        // IsMobile means Android only, so on other platforms the mouse callbacks drive the
        // highlight and the action.
        if (!IsMobile())
        {
            GetComponent<GUITexture>().texture = selectr_texture;
            play_btn_sound();
        }
    }

    public void OnMouseExit()
    {
        if (!IsMobile())
            GetComponent<GUITexture>().texture = normal_texture;
    }

    public void OnMouseUp()
    {
        if (!is_btn_press)
        {
            if (!IsMobile())
                StartCoroutine(ActionUp());
        }
    }

    /// <summary>
    /// Cases with a delay set is_btn_press before waiting, so mouse releases during the wait are
    /// ignored. Back, Rating and MoreGames leave it unchanged.
    /// </summary>
    public IEnumerator ActionUp()
    {
        switch (btn)
        {
            case Status.Quick_Match:
                PlayerPrefs.SetInt("is_Quickmatch", 1);
                is_btn_press = true;
                yield return new WaitForSeconds(1.3f);
                Loaing_window.active = true;
                Application.LoadLevel("Quickplay");
                break;
            case Status.Play_quick_match:
                is_btn_press = true;
                Loaing_window.active = true;
                // The flags picked on the selection screen are stored before moving to the setting
                // scene.
                PlayerPrefs.SetInt("flag_player_no", arrow_selection.flag_player_no);
                PlayerPrefs.SetInt("flag_oplayer_no", arrow_selection.flag_opponent_no);

                Application.LoadLevel("setting");
                PlayerPrefs.SetInt("is_match_start", 1);
                PlayerPrefs.SetInt("is_Quickmatch", 1);
                break;
            case Status.Play_tounament:
                is_btn_press = true;
                PlayerPrefs.SetInt("is_match_start", 1);
                Loaing_window.active = true;
                PlayerPrefs.SetInt("is_Quickmatch", 0);
                // A stored 0 loads tounament_1, and any other value loads tounament_2.
                if (PlayerPrefs.GetInt("is_tounament_team_set") == 0)
                    Application.LoadLevel("tounament_1");
                else
                    Application.LoadLevel("tounament_2");
                break;
            case Status.Tournament:
                is_btn_press = true;
                PlayerPrefs.SetInt("is_Quickmatch", 0);
                PlayerPrefs.SetInt("is_match_start", 1);
                yield return new WaitForSeconds(1.3f);
                Loaing_window.active = true;
                if (PlayerPrefs.GetInt("is_tounament_team_set") == 0)
                    Application.LoadLevel("tounament_1");
                else
                    Application.LoadLevel("tounament_2");
                break;
            case Status.Back:
                Loaing_window.active = true;
                Application.LoadLevel("Menu");
                break;
            case Status.New_tounament:
                is_btn_press = true;
                yield return new WaitForSeconds(1f);
                Loaing_window.active = true;
                Application.LoadLevel("tounament_1");
                break;
            case Status.Setting:
                is_btn_press = true;
                Loaing_window.active = true;
                yield return new WaitForSeconds(1.5f);
                Application.LoadLevel("setting");
                break;
            case Status.Rating:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.football");
                break;
            case Status.MoreGames:
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
                break;
            case Status.Helps:
                is_btn_press = true;
                Help_window.active = true;
                break;

        }
    }

    /// <summary>
    /// Plays the exit animation on the five menu buttons, but only for these three button kinds.
    /// Each object must exist at its path under mainmenu.
    /// </summary>
    public void btn_animtions()
    {
        if (btn == Status.Quick_Match || btn == Status.Tournament || btn == Status.Setting)
        {

            GameObject.Find("mainmenu/abtn_QuickPlay").gameObject.GetComponent<Animation>().Play("out_quickplay");
            GameObject.Find("mainmenu/abtn_tournament").gameObject.GetComponent<Animation>().Play("out_tournametn");
            GameObject.Find("mainmenu/abtn_setting").gameObject.GetComponent<Animation>().Play("out_setting");
            GameObject.Find("mainmenu/abtn_hellp").gameObject.GetComponent<Animation>().Play("out_help");
            GameObject.Find("mainmenu/abtn_more").gameObject.GetComponent<Animation>().Play("out_more");

        }
    }

    public bool IsMobile()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    /// <summary>
    /// Waits half a second, then lets mouse releases through again.
    /// </summary>
    public IEnumerator reset()
    {

        yield return new WaitForSeconds(.5f);
        is_btn_press = false;

    }
}
