/*
 * Handles one in-game button whose statuss value picks its action. Pausing freezes time and shows
 * its window, resuming undoes that, and the other cases restore normal time, reset some
 * PlayerPrefs values and load a scene. Touches in Update drive it on Android and mouse callbacks
 * drive it elsewhere, and both paths end in ActionUp.
 */
using UnityEngine;

public enum statuss
{
    Resume,
    Pause,
    Mainmenu,
    Next,
    Replay,
    Next_half,
}

[System.Serializable]
public partial class pause : MonoBehaviour
{

    public Texture2D normal_texture, selectr_texture;
    public AudioClip btn_sound;
    public statuss btn = statuss.Resume;

    /// <summary>
    /// This is the window the button shows or hides, and only Resume and Pause use it.
    /// </summary>
    public GameObject window_owned;

    public void Start()
    {

    }

    public void play_btn_sound()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
            GetComponent<AudioSource>().PlayOneShot(btn_sound);
    }

    public void Update()
    {
        if(Input.touchCount > 0)   
        {
            // A touch beginning on the button highlights it and plays the sound, and a touch
            // ending on it runs the action. Any touch that ends restores the normal texture.
            for (var i = 0; i < Input.touchCount; i++)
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
                        ActionUp();

                    }
                    GetComponent<GUITexture>().texture = normal_texture;
                }
            }
        }
    }

    public void OnMouseEnter()
    {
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
        if (!IsMobile())
            ActionUp();
    }

    public void ActionUp()
    {
        switch (btn)
        {
            case statuss.Resume:
                Time.timeScale = 1f;
                window_owned.active = false;
                break;
            case statuss.Pause:
                // Pausing is refused once is_game_over is nonzero. A timeScale of 0 stops
                // time-based movement until Resume sets it back to 1.
                if (PlayerPrefs.GetInt("is_game_over") == 0)
                {
                    window_owned.active = true;
                    Time.timeScale = 0f;
                    window_owned.active = true;
                }
                break;
            case statuss.Mainmenu:
                // Time.timeScale is global and survives scene loads, so each branch that loads a
                // scene first resets it to 1. Going to the menu also clears both scores and the
                // opponent counter.
                PlayerPrefs.SetInt("is_match_start", 1);
                Time.timeScale = 1f;
                Application.LoadLevel("Menu");
                SetFlagsUniform.opponentNum = 0;
                PlayerPrefs.SetInt("score_player", 0);
                PlayerPrefs.SetInt("score_opponent", 0);

                break;

            case statuss.Next:

                Time.timeScale = 1f;
                PlayerPrefs.SetInt("is_match_start", 1);
                Application.LoadLevel("LeaguesMatch");

                break;

            case statuss.Next_half:
                // Unlike Next, this case sets is_match_start to 0 and clears is_game_over before
                // reloading the same scene.
                PlayerPrefs.SetInt("is_game_over", 0);
                Time.timeScale = 1f;
                PlayerPrefs.SetInt("is_match_start", 0);
                Application.LoadLevel("LeaguesMatch");
                break;
            case statuss.Replay:

                Time.timeScale = 1f;
                // Scores always reset, but the opponent counter resets only for the button tagged
                // over_replay.
                if (this.gameObject.tag == "over_replay")
                    SetFlagsUniform.opponentNum = 0;
                PlayerPrefs.SetInt("is_match_start", 1);
                PlayerPrefs.SetInt("score_player", 0);
                PlayerPrefs.SetInt("score_opponent", 0);
                Application.LoadLevel("LeaguesMatch");

                break;

        }
    }

    public bool IsMobile()
    {
        return Application.platform == RuntimePlatform.Android;
    }
}
