/*
 * Holds textures and a button clip, and only play_btn_sound acts, through the attached
 * AudioSource.
 */
using System;
using UnityEngine;

[Serializable]
public class cameraView : MonoBehaviour
{
	public Texture2D normal_texture;

	public Texture2D selectr_texture;

	public AudioClip btn_sound;

	public virtual void Start()
	{
	}

	public virtual void play_btn_sound()
	{
		// An unset key reads as 0, so the clip plays only when the preference is explicitly 1.
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			GetComponent<AudioSource>().PlayOneShot(btn_sound);
		}
	}

	public virtual void Update()
	{
	}

	public virtual void OnMouseEnter()
	{
	}

	public virtual void OnMouseUp()
	{
	}
}
