/*
 * Turret enemy that restarts its particle stream every ShotRate seconds and dies after Health ink
 * hits. Its sound plays only when visible, but the particles fire regardless.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CookieShooter : MonoBehaviour
{
    public ParticleSystem PS;
    public float ShotRate;
    private bool died;
    public int Health = 3;
    public AudioSource Shoots;
    public AudioSource Die;
    public Animator anim;

    private void Start()
    {
        StartCoroutine(Shoot());
    }

    private IEnumerator Shoot()
    {
        while (true)
        {
            // Death is noticed only at the top of the loop, so the stream can keep running for up
            // to ShotRate seconds after the death clip starts.
            if (died)
            {
                PS.Stop();
                break;
            }

            anim.SetBool("IsShooting", true);
            PS.Play();
            if (GetComponent<Renderer>().isVisible) Shoots.Play();

            yield return new WaitForSeconds(ShotRate);
        }
    }

    public void Destroy()
    {
        Destroy(gameObject);
    }

    public void OnParticleCollision(GameObject other)
    {
        if (other.tag == "Ink")
        {
            Health--;
            if (Health <= 0 && !died)
            {
                died = true;
                Die.Play();
                anim.Play("CookieShooterDeath", -1, 0);
            }
        }
    }

    public void GoToIdle()
    {
        anim.SetBool("IsShooting", false);
    }
}
