/*
 * Clicking shows the loading object and loads the LeaguesMatch scene, and the other methods are
 * empty.
 */
using UnityEngine;
[System.Serializable]
public partial class play_Match : MonoBehaviour
{
    public GameObject loading;

    public void Start()
    {

    }

    public void OnMouseDown()
    {
        loading.gameObject.SetActive(true);
        Application.LoadLevel("LeaguesMatch");
    }

    public void OnMouseUp()
    {

    }
}
