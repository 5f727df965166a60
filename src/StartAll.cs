/*
 * Loads the scene at build index 2 when StartG is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartAll : MonoBehaviour
{

    public void StartG()
    {
        SceneManager.LoadScene(2);
    }
}
