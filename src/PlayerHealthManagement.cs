/*
 * Tracks the player's hearts and death. hearts is the index of the next heart icon to lose, so -1
 * means none are left. once works as a short invulnerability flag: a hit clears it and
 * DestroyHeart restores it one second later. When hearts drops below 0 while once is set, Update
 * disables control and hands over to GameOver after one second.
 */
using UnityEngine;

public class PlayerHealthManagement : MonoBehaviour
{
    public Animator[] Hearts;
    public int hearts = 2;
    public bool once = true;
    public AudioSource Hurt;
    public AudioSource Died;
    public AudioSource GameOver;
    public AudioSource PitFull;
    public GameOver GO;

    public void Update()
    {
        if (hearts < 0 && once)
        {
            GetComponent<Movement>().enabled = false;
            GetComponent<Abillities>().enabled = false;
            Died.Play();
            once = false;
            GetComponent<Animator>().SetBool("IsDead", true);
            Invoke("GameOvers", 1f);
        }
    }

    public void ResetHurt()
    {
        GetComponent<Animator>().SetBool("IsHurt", false);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Enemy" && once)
        {
            if (hearts >= 0)
            {
                Hurt.Play();
                once = false;
                GetComponent<Animator>().SetBool("IsHurt", true);
                Invoke("ResetHurt", 1f);
                // Tracing from 2: Hearts[2] plays LoseHeart and hearts becomes 1. DestroyHeart
                // then hides Hearts[hearts + 1], which is again Hearts[2].
                Hearts[hearts].GetComponent<Animator>().Play("LoseHeart", -1, 0);
                Invoke("DestroyHeart", 1f);
                hearts--;
            }
        }
        else if (collision.collider.tag == "Pit" && once)
        {
            // Only a fall onto the pit from above counts.
            if (transform.position.y > collision.transform.position.y)
            {
                PitFull.Play();
                once = false;

                // Empties every remaining heart at once. Starting from 1, Hearts[1] and then
                // Hearts[0] animate and are hidden, leaving hearts at -1, so the next Update
                // triggers death.
                for (var i = hearts; i >= 0; i--)
                {
                    Hearts[hearts].GetComponent<Animator>().Play("LoseHeart", -1, 0);
                    hearts--;
                    Hearts[hearts + 1].gameObject.SetActive(false);
                }

                once = true;
            }
        }
    }

    private void OnParticleCollision(GameObject other)
    {
        if (other.tag == "Enemy" && once && hearts >= 0)
        {
            Hurt.Play();
            once = false;
            GetComponent<Animator>().SetBool("IsHurt", true);
            Invoke("ResetHurt", 1f);
            Hearts[hearts].GetComponent<Animator>().Play("LoseHeart", -1, 0);
            Invoke("DestroyHeart", 1f);
            hearts--;
        }
    }

    public void DestroyHeart()
    {
        Hearts[hearts + 1].gameObject.SetActive(false);
        once = true;
    }

    public void GameOvers()
    {
        GameOver.Play();
        GO.Died();
    }
}
