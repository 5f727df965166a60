/*
 * Restores play after a death. It re-enables Movement and Abillities on this object, moves the
 * player and camera to the spawn point, resets the heart index and flag, and shows every heart
 * again.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
    public GameObject player;
    public float PlayerX;
    public float PlayerY;
    public float CameraX;
    public float CameraY;
    public PlayerHealthManagement PHM;
    public Sprite s;

    public void Died()
    {
        Respawn();
    }

    public void Respawn()
    {
        GetComponent<Movement>().enabled = true;
        GetComponent<Abillities>().enabled = true;
        player.transform.position = new Vector3(PlayerX, PlayerY, 0);
        Camera.main.transform.position = new Vector3(CameraX, CameraY, -10);
        // hearts is the index of the next heart to lose, so 2 starts again from Hearts[2].
        PHM.hearts = 2;
        PHM.once = true;
        foreach (var item in PHM.Hearts)
        {
            item.gameObject.GetComponent<SpriteRenderer>().sprite = s;
            item.gameObject.SetActive(true);
            item.Play("New State");
        }

        player.GetComponent<Animator>().SetBool("IsDead", false);
    }
}
