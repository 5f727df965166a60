/*
 * Disables the listener, shows the comic and then hides its own object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartComic : MonoBehaviour
{
    public GameObject Comic;
    public AudioListener AL;

    public void LoadComic()
    {
        AL.enabled = false;
        Comic.SetActive(true);
        gameObject.SetActive(false);
    }
}
