/*
 * Settles the match from the two scores stored in PlayerPrefs and arranges the game-over screen.
 * winner sets the status text and the static is_player_winer, hides the loser's flag and zeroes
 * both scores. manage_window shows the window with the next or replay button and updates the
 * tournament keys. Because winner zeroes the scores, manage_window must run before it, or it
 * always takes the tie branch.
 */
using System;
using UnityEngine;

[Serializable]
public class next_haf : MonoBehaviour
{
	[NonSerialized]
	public static bool is_player_winer = true;

	public GUITexture flag_player;

	public GUITexture flag_opponent;

	public Texture2D[] flag_texture;

	public string[] name_flag;

	public GUIText text_status;

	public GameObject gameover_window;

	public GameObject next_btn;

	public GameObject vs;

	public GameObject replay_btn;

	public virtual void Start()
	{
	}

	public virtual void winner()
	{
		if (PlayerPrefs.GetInt("score_player") > PlayerPrefs.GetInt("score_opponent"))
		{
			text_status.text = "  Winner";
			is_player_winer = true;
			flag_opponent.gameObject.SetActive(false);
			// A win increments the static counter on SetFlagsUniform, while a loss writes 0 to the
			// PlayerPrefs key opponentNum, which is a separate store.
			SetFlagsUniform.opponentNum++;
			PlayerPrefs.SetInt("score_player", 0);
			PlayerPrefs.SetInt("score_opponent", 0);
			print("player winner=" + SetFlagsUniform.opponentNum);
			PlayerPrefs.SetInt("is_match_start", 1);
		}
		else if (PlayerPrefs.GetInt("score_player") < PlayerPrefs.GetInt("score_opponent"))
		{
			text_status.text = "  Winner";
			is_player_winer = false;
			flag_player.gameObject.SetActive(false);
			PlayerPrefs.SetInt("score_player", 0);
			PlayerPrefs.SetInt("score_opponent", 0);
			PlayerPrefs.SetInt("opponentNum", 0);
		}
		else
		{
			// On a tie both flags stay visible.
			text_status.text = "WithDraw !";
			is_player_winer = false;
			PlayerPrefs.SetInt("score_player", 0);
			PlayerPrefs.SetInt("score_opponent", 0);
		}
	}

	public virtual void manage_window()
	{
		if (PlayerPrefs.GetInt("score_player") > PlayerPrefs.GetInt("score_opponent"))
		{
			print("win");
			gameover_window.active = true;
			replay_btn.active = false;
			next_btn.active = true;
			vs.active = false;
			// A GUIText's transform position is in viewport units, so 0.6 places the text at 60%
			// of screen height.
			var position = text_status.transform.position;
			position.y = 0.6f;
			text_status.transform.position = position;
		}
		else if (PlayerPrefs.GetInt("score_player") < PlayerPrefs.GetInt("score_opponent"))
		{
			print("loss");
			gameover_window.active = true;
			replay_btn.active = true;
			next_btn.active = false;
			vs.active = false;
			var flagPosition = flag_opponent.transform.position;
			flagPosition.x = 0.4f;
			flag_opponent.transform.position = flagPosition;
			var textPosition = text_status.transform.position;
			textPosition.y = 0.6f;
			text_status.transform.position = textPosition;
			// A loss increments tounament_status, a tie resets it and is_tounament_team_set to 0,
			// and a win leaves both unchanged.
			PlayerPrefs.SetInt("tounament_status", PlayerPrefs.GetInt("tounament_status") + 1);
		}
		else if (PlayerPrefs.GetInt("score_player") == PlayerPrefs.GetInt("score_opponent"))
		{
			print("withdraw");
			gameover_window.active = true;
			replay_btn.active = true;
			next_btn.active = false;
			PlayerPrefs.SetInt("tounament_status", 0);
			PlayerPrefs.SetInt("is_tounament_team_set", 0);
		}
	}
}
