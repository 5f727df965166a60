using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Boss that paces between MinXposition and MaxXposition, pausing at each end before running back.
/// </summary>
public class Bear : MonoBehaviour
{
    public Animator anim;
    public float ChargeDuration;
    public float MinXposition;
    public float MaxXposition;
    public float TimeBetweenAttack;
    public bool died;
    public int Health = 20;
    public int rnd;

    public GameObject Plane;
    public GameObject Plane2;
    public GameObject Player;
    public float runSpeed;
    public SpriteRenderer SR;
    public GameObject StartComic;
    private bool once = true;
    private bool attackStarted;

    public Rigidbody2D rb;
    private bool dash;
    public AudioSource Music;
    public AudioSource Die;
    public float waitTime = 3;
    private bool wait;
    private bool summonOnce = true;
    private bool Left = true;

    // Update is called once per frame
    private void Update()
    {
        // attackStarted starts one Attack loop, the first frame the bear is rendered by any camera;
        // once only guards the death.
        if (GetComponent<Renderer>().isVisible && !attackStarted)
        {
            attackStarted = true;
            StartCoroutine(Attack());
        }
    }

    private IEnumerator Attack()
    {
        while (!died)
        {
            if (!wait)
            {
                if (Left)
                {
                    if (transform.position.x <= MinXposition)
                    {
                        Left = false;
                        wait = true;
                        // Faces right for the run back to MaxXposition.
                        SR.flipX = true;
                        rb.velocity = Vector2.zero;
                        anim.Play("TeddyIdle", -1, 0);
                    }
                    else
                    {
                        rb.velocity = new Vector2(-runSpeed, rb.velocity.y);
                    }
                }
                else
                {
                    if (transform.position.x >= MaxXposition)
                    {
                        Left = true;
                        wait = true;
                        SR.flipX = false;
                        rb.velocity = Vector2.zero;
                        anim.Play("TeddyIdle", -1, 0);
                    }
                    else
                    {
                        rb.velocity = new Vector2(runSpeed, rb.velocity.y);
                    }
                }
            }
            else
            {
                // The plane summon animation plays only on a pause that happens while Health is
                // exactly 13. Damage that skips past 13 between pauses never triggers it, and
                // summonOnce keeps it to one time.
                if (Health == 13 && summonOnce)
                {
                    summonOnce = false;
                    anim.Play("TeddySummonPlane", -1, 0);
                }

                // The pause counts down by frame time because the loop yields one frame at a time.
                // With waitTime 3 the bear stands about three seconds.
                waitTime -= Time.deltaTime;
                if (waitTime <= 0f)
                {
                    // Reset to a fixed 3, not to the inspector value, so only the first pause uses
                    // a custom waitTime.
                    waitTime = 3;
                    wait = false;
                    anim.Play("TeddyRun", -1, 0);
                }
            }

            yield return null;
        }
    }

    /// <summary>
    /// Named Destroy and public, so other components or animation events can call it. It shows the
    /// end-of-fight comic before removing the boss.
    /// </summary>
    public void Destroy()
    {
        StartComic.SetActive(true);
        Destroy(gameObject);
    }

    public void Summon()
    {
        Plane.SetActive(true);
        Plane2.SetActive(true);
    }

    public void OnParticleCollision(GameObject other)
    {
        if (other.tag == "Ink")
        {
            Health--;
            // once guards only the death, so the hit that takes Health to 0 plays the death sound
            // and animation, and later hits do not.
            if (Health <= 0 && once)
            {
                once = false;
                died = true;
                Die.Play();
                anim.Play("TeddyDeath", -1, 0);
            }
        }
    }
}
