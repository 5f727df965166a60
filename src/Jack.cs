/*
 * Spring enemy that bounces up every waitTime seconds while on screen and plays its idle clip.
 * ReturnToBox restores the boxed sprite, and ink hits kill it once Health runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Jack : MonoBehaviour
{
    public float forceF; //Jumping force
    private bool died;
    public Animator anim;
    public int Health = 20;
    public Sprite s;
    public SpriteRenderer SR;
    public Rigidbody2D rb;
    public float waitTime = 3;
    public AudioSource Die;
    public AudioSource Spring;

    private void Start()
    {
        StartCoroutine(Jump());
    }

    private IEnumerator Jump()
    {
        while (!died)
        {
            if (GetComponent<Renderer>().isVisible)
            {
                Spring.Play();
                // In the default Force mode, one call adds forceF times the physics step as an
                // impulse, for example 500 at 0.02 s gives 10.
                rb.AddForce(Vector2.up * forceF);
                anim.Play("JackIdle", -1, 0);
            }

            // The wait runs even while the enemy is off screen, so the bounce timing keeps going
            // while it is unseen.
            yield return new WaitForSeconds(waitTime);
        }
    }

    public void Destroy()
    {
        Destroy(gameObject);
    }

    public void ReturnToBox()
    {
        anim.Play("New State", -1, 0);
        SR.sprite = s;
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
                anim.Play("JackDeath", -1, 0);
            }
        }
    }
}
