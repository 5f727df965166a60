/*
 * Trigger that moves the player to another room. On entry it fades the screen, cross-fades the
 * music and waits for SwitchFinished to report the switch, then teleports the player and camera.
 * Movement stays disabled in between. When all three bosses are dead, the music fades to Final
 * instead of CookieMusic and StartComic is shown.
 */
using System.Collections;
using UnityEngine;

public class RoomChanger : MonoBehaviour
{
    public float PlayerXposition;
    public float CameraXposition;
    public float CameraYposition;
    public float PlayerYposition;
    public AudioSource HomeMusic;
    public AudioSource CookieMusic;
    public AudioSource Final;
    public RoomChanger RC;
    public GameObject Player;
    public Animator anim;
    public SwitchFinished SF;
    public Movement M;
    public CookieBoss CB;
    public Cotton C;
    public Bear B;
    /// <summary>
    /// This flag is static, so it is shared by every RoomChanger and blocks a second transition
    /// until the current one finishes.
    /// </summary>
    private static bool alreadyChanging;
    public bool once = true;
    public float SaveSongTimer;
    public float LoadSongTimer;
    public GameObject StartComic;
    private bool allBossesDead;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (once && collision.tag == "Player" && !alreadyChanging)
        {
            if (CB != null && B != null && C != null && CB.died && B.died && C.died && StartComic != null)
            {
                allBossesDead = true;
                StartComic.SetActive(true);
            }

            StartCoroutine(SwitchMusic());
            alreadyChanging = true;
            once = false;
            M.enabled = false;
            anim.Play("FadeBetweenRooms", -1, 0);
            StartCoroutine(MovePlayerToNextRoom());
        }
    }

    private IEnumerator SwitchMusic()
    {
        while (true)
        {
            if (HomeMusic != null)
            {
                if (allBossesDead)
                {
                    // AudioSource volume is clamped between 0 and 1, so stepping down by 0.05 per
                    // frame lands on exactly 0 after about 20 frames, which the equality test
                    // depends on.
                    HomeMusic.volume -= 0.05f;
                    if (HomeMusic.volume == 0f)
                    {
                        SaveSongTimer = HomeMusic.time;
                        // From this point, every frame calls Play, seeks to LoadSongTimer and
                        // raises the volume by 0.05 until it is clamped at 1.
                        Final.Play();
                        Final.time = LoadSongTimer;
                        Final.volume += 0.05f;
                        if (Final.volume == 1f)
                        {
                            // The position where this song stopped is handed to RC, which seeks
                            // its own target song to it on its next crossfade.
                            RC.LoadSongTimer = SaveSongTimer;
                            break;
                        }
                    }
                }
                else
                {
                    HomeMusic.volume -= 0.05f;
                    if (HomeMusic.volume == 0f)
                    {
                        SaveSongTimer = HomeMusic.time;
                        CookieMusic.Play();
                        CookieMusic.time = LoadSongTimer;
                        CookieMusic.volume += 0.05f;
                        if (CookieMusic.volume == 1f)
                        {
                            RC.LoadSongTimer = SaveSongTimer;
                            break;
                        }
                    }
                }
            }

            yield return null;
        }
    }

    private IEnumerator MovePlayerToNextRoom()
    {
        while (true)
        {
            // The flag is cleared here so the next transition waits for a fresh signal.
            if (SF.RoomSwitched)
            {
                SF.RoomSwitched = false;
                Player.transform.position = new Vector3(PlayerXposition, PlayerYposition, 0);
                Camera.main.transform.position = new Vector3(CameraXposition, CameraYposition, -10);
                M.enabled = true;
                once = true;
                alreadyChanging = false;
                break;
            }

            yield return null;
        }
    }
}
