/*
 * Clicking toggles the global AudioListener pause based on the current texture's name, where
 * sound_tex[0] is the speaker image and sound_tex[1] the mute one.
 */
using UnityEngine;
[System.Serializable]
public partial class Sound : MonoBehaviour
{

    public GUITexture sound;

    public Texture2D[] sound_tex;

    public void Start()
    {
        if (AudioListener.pause == true)
            sound.texture = sound_tex[1];

    }

    public void Update()
    {

    }

    public void OnMouseDown()
    {
        // A texture with neither name leaves both audio and image unchanged.
        if (sound.texture.name == "SPEAKER")
        {
            AudioListener.pause = true;
            sound.texture = sound_tex[1];
        }
        else if (sound.texture.name == "MUTE")
        {
            AudioListener.pause = false;
            sound.texture = sound_tex[0];
        }
    }
}
