/*
 * Cookie boss that, while alive and on screen, picks one of two attacks at random and then pauses
 * for a random time. Each attack sets an animator bool that ResetBool clears later. Ink hits lower
 * Health, and death plays its clip. Destroy shows StartComic before removing the boss, and the
 * public died flag is read by RoomChanger.
 */
using System.Collections;
using UnityEngine;

public class CookieBoss : MonoBehaviour
{
    public Animator anim;
    public GameObject choco;
    public GameObject Cherry;
    public float MinTimeBetweenAttacks;
    public float MaxTimeBetweenAttacks;
    public float TimeBetweenAttack;
    public bool died;
    public int Health = 20;
    public int rnd;

    public GameObject StartComic;
    private bool once = true;
    public AudioSource ThrowCherry;
    public AudioSource ThrowChoco;
    public AudioSource Die;

    private void Start()
    {
        StartCoroutine(Attack());
    }

    private IEnumerator Attack()
    {
        while (!died)
        {
            if (GetComponent<Renderer>().isVisible)
            {
                // The integer Range excludes 2, so rnd is 0 or 1 with equal chance and one of the
                // two branches always runs.
                rnd = Random.Range(0, 2);

                if (rnd == 0)
                {
                    ThrowChoco.Play();
                    // Subtracting down puts this piece one unit above the boss. Together with the
                    // next two, the pieces sit one above, one below and one at the centre.
                    Instantiate(choco, transform.position - Vector3.down, Quaternion.identity);
                    Instantiate(choco, transform.position + Vector3.down, Quaternion.identity);
                    Instantiate(choco, transform.position, Quaternion.identity);
                    anim.SetBool("ChocoAttack", true);
                }
                else if (rnd == 1)
                {
                    ThrowCherry.Play();
                    Instantiate(Cherry, transform.position, Quaternion.identity);
                    anim.SetBool("CherryAttack", true);
                }

                // The float Range includes both ends, so Min 1 and Max 3 gives a pause anywhere
                // from 1 to 3 seconds.
                TimeBetweenAttack = Random.Range(MinTimeBetweenAttacks, MaxTimeBetweenAttacks);

                yield return new WaitForSeconds(TimeBetweenAttack);
            }

            yield return null;
        }
    }

    public void Destroy()
    {
        StartComic.SetActive(true);
        Destroy(gameObject);
    }

    public void OnParticleCollision(GameObject other)
    {
        if (other.tag == "Ink")
        {
            Health--;
            if (Health <= 0 && once)
            {
                once = false;
                died = true;
                Die.Play();
                anim.Play("CookieManDied", -1, 0);
            }
        }
    }

    public void ResetBool()
    {
        anim.SetBool("ChocoAttack", false);
        anim.SetBool("CherryAttack", false);
    }
}
