/*
 * Drives a flag selection screen. The league name in PlayerPrefs picks one of five flag arrays,
 * back and next buttons cycle the player's flag index, and the opponent shown is the first entry
 * in a list of every other index. The indexes and the opponent list are static, so every instance
 * reads and changes the same selection. Start sets tex_Flag, which the clicks rely on.
 */
using UnityEngine;
[System.Serializable]
public partial class arrow_selection : MonoBehaviour
{

    public AudioClip btn_sound;
    public Texture2D normal_texture;
    public Texture2D selectr_texture;
    public static int flag_player_no;
    public static int flag_opponent_no;
	public GUITexture player_Flag;
    public GUITexture oppo_Flag;

	/// <summary>
	/// Holds the indexes of the flags other than the player's, in ascending order. The displayed
	/// opponent is always element 0.
	/// </summary>
	public static int[] randomOpponent;
    public Texture2D[] CL_Flag;
    public Texture2D[] EPL_Flag;
    public Texture2D[] GFL_Flag;
    public Texture2D[] SFL_Flag;
    public Texture2D[] WORLD_Flag;
    private Texture2D[] tex_Flag;
	public GUITexture bg;
	
// Use this for initialization
	public void Start()
	{
	    PlayerPrefs.SetInt("opponentNum",0);
	    flag_player_no = 0;
	    flag_opponent_no = 1;
        // Worldcup sizes the list from WORLD_Flag, and every other league uses CL_Flag's length.
        if(PlayerPrefs.GetString("LeagueName") == "Worldcup")
	        randomOpponent = new int[WORLD_Flag.Length];
	    else
	        randomOpponent = new int[CL_Flag.Length];
		generateOpponents();
		// If the league name matches none of the five values, tex_Flag stays unset and no flag
		// textures are assigned.
		if(PlayerPrefs.GetString("LeagueName") == "CL" )
		{
			tex_Flag = CL_Flag;
			player_Flag.texture = tex_Flag[flag_player_no];
            oppo_Flag.texture = tex_Flag[randomOpponent[0]];
		}
		else if( PlayerPrefs.GetString("LeagueName") == "EPL" )
		{
			tex_Flag = EPL_Flag;
		    player_Flag.texture = tex_Flag[flag_player_no];
            oppo_Flag.texture = tex_Flag[randomOpponent[0]];
		}
		else if( PlayerPrefs.GetString("LeagueName") == "GFL" )
		{
			tex_Flag = GFL_Flag;
			player_Flag.texture = tex_Flag[flag_player_no];
            oppo_Flag.texture = tex_Flag[randomOpponent[0]];
		}
		else if( PlayerPrefs.GetString("LeagueName") == "SFL" )
		{ 
			tex_Flag = SFL_Flag;
			player_Flag.texture = tex_Flag[flag_player_no];
            oppo_Flag.texture = tex_Flag[randomOpponent[0]];
		}
		else if( PlayerPrefs.GetString("LeagueName") == "Worldcup" )
		{  
			tex_Flag = WORLD_Flag;
			player_Flag.texture = tex_Flag[flag_player_no];
            oppo_Flag.texture = tex_Flag[randomOpponent[0]];
		}
	}

    /// <summary>
    /// For example, with the player on 0 the list starts 1, 2, …, and with the player on 3 it
    /// starts 0, 1, 2, 4. The opponent is therefore 1 for player 0 and 0 otherwise. Non-Worldcup
    /// leagues rebuild the array on each call, while Worldcup refills the array made in Start.
    /// </summary>
    public void generateOpponents()
    {
        if (PlayerPrefs.GetString("LeagueName") == "Worldcup")
        {
            int j = 0;
            for (var i = 0; i < WORLD_Flag.Length; i++)
            {
                if (i != flag_player_no)
                {
                    randomOpponent[j++] = i;
                }
            }
        }  
        else
        {
            randomOpponent = new int[CL_Flag.Length];
            int j = 0;
            for (int i = 0; i < CL_Flag.Length; i++)
            {
                if (i == flag_player_no)
                {
                    continue;
                }
                randomOpponent[j] = i;
                j++;
            }
        }
    }

    public void OnMouseDown()
    {
        if (this.gameObject.tag == "PlayLeagueBtn")
            Application.LoadLevel("LeaguesMatch");

        if (this.gameObject.tag == "player_back")
        {
            // Stepping back from 0 wraps to the last flag of the current league.
            flag_player_no--;
            if (flag_player_no < 0)
                flag_player_no = tex_Flag.Length - 1;

            generateOpponents();
            player_Flag.texture = tex_Flag[flag_player_no];
            oppo_Flag.texture = tex_Flag[randomOpponent[0]];

        }

        else if (this.gameObject.tag == "player_next")
        {
            print("worldcup");
            flag_player_no++;
            if (flag_player_no > tex_Flag.Length - 1)
                flag_player_no = 0;
            generateOpponents();
            player_Flag.texture = tex_Flag[flag_player_no];
            oppo_Flag.texture = tex_Flag[randomOpponent[0]];
        }

        // This runs for every tagged button, including after the scene load request above.
        GetComponent<AudioSource>().PlayOneShot(btn_sound);
        GetComponent<GUITexture>().texture = selectr_texture;
    }

    public void OnMouseUp()
    {
        GetComponent<GUITexture>().texture = normal_texture;

    }
}
