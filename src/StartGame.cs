/*
 * Loads the scene at build index 1 when StartG is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{

    public void StartG()
    {
        SceneManager.LoadScene(1);
    }
}
