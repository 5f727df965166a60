/*
 * Menu handlers that swap the main and credits panels, play a click on start and quit, and force a
 * 1024 by 768 fullscreen resolution.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject F;
    public GameObject Credit;
    public GameObject Main;
    public AudioSource Button;
    private void Awake()
    {
        Screen.SetResolution(1024, 768, true);
    }
    public void StartGame()
    {
        Button.Play();
        F.SetActive(true);
    }
    public void Credits()
    {
        Credit.SetActive(true);
        // Return reverses this swap.
        Main.SetActive(false);
    }

    public void Return()
    {
        Main.SetActive(true);
        Credit.SetActive(false);
    }
    public void Quit()
    {
        Button.Play();
        Application.Quit();
    }
}
