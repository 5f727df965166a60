/*
 * BossRoom moves the player and the main camera to fixed coordinates. Once comicEnded has armed
 * the flag, a J press re-enables the audio listener and plays the animation state named by Name.
 */
using UnityEngine;

public class ComicEnd : MonoBehaviour
{
    public Animator anim;
    public GameObject Player;
    public float PlayerX;
    public float PlayerY;
    public float CameraX;
    public float CameraY;
    public AudioListener AL;
    private bool ComicEnded;
    public string Name;

    public void comicEnded()
    {
        ComicEnded = true;
    }

    public void BossRoom()
    {
        Player.transform.position = new Vector3(PlayerX, PlayerY, 0);
        Camera.main.transform.position = new Vector3(CameraX, CameraY, -10);
    }

    // Update is called once per frame
    private void Update()
    {
        if (Input.GetKey(KeyCode.J) && ComicEnded)
        {
            AL.enabled = true;
            // Clearing the flag makes J act only once for each comicEnded call.
            ComicEnded = false;
            anim.Play(Name, -1, 0);
        }
    }
}
