/*
 * Boss that runs back and forth between MinXposition and MaxXposition once it is first seen,
 * playing its attack clip each time it sets off again. Every edge it reaches counts down count.
 * Three turns pass within a single frame, while every fourth turn waits three seconds. Ink hits
 * lower Health, and Destroy shows StartComic before removing the boss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cotton : MonoBehaviour
{
    public Animator anim;
    public float MinXposition;
    public float MaxXposition;
    public bool died;
    public int Health = 20;
    /// <summary>
    /// Counts the turns left before the long pause, and is put back to 4 after each long pause.
    /// </summary>
    private int count = 4;

    public GameObject StartComic;
    public float runSpeed;
    private bool once = true;
    private bool attackStarted;

    public Rigidbody2D rb;
    public AudioSource Die;
    public float waitTime;
    private bool wait;
    private bool Left = true;

    // Update is called once per frame
    private void Update()
    {
        // The Attack loop starts only once, on the first frame that any camera renders the boss.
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
                        count--;
                        Left = false;
                        wait = true;
                        rb.velocity = Vector2.zero;
                        anim.Play("CottonIdle", -1, 0);
                        // Tracing from 4: the first three edges take count to 3, 2 and 1 with a
                        // zero wait. The fourth edge reaches 0, sets the three-second wait and
                        // restores count to 4.
                        if (count <= 0)
                        {
                            waitTime = 3;
                            count = 4;
                        }
                        else
                        {
                            // A zero wait ends on the next frame, because subtracting deltaTime
                            // makes it negative at once.
                            waitTime = 0;
                        }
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
                        count--;
                        Left = true;
                        wait = true;
                        rb.velocity = Vector2.zero;
                        anim.Play("CottonIdle", -1, 0);
                        if (count <= 0)
                        {
                            waitTime = 3;
                            count = 4;
                        }
                        else
                        {
                            waitTime = 0;
                        }
                    }
                    else
                    {
                        rb.velocity = new Vector2(runSpeed, rb.velocity.y);
                    }
                }
            }
            else
            {
                waitTime -= Time.deltaTime;
                if (waitTime <= 0f)
                {
                    // This reset to 3 is overwritten at the next edge, since both edge branches
                    // assign waitTime.
                    waitTime = 3;
                    wait = false;
                    anim.Play("CottonAttack", -1, 0);
                }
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
            // The once flag limits the death sound and clip to the hit that takes Health to 0, and
            // died ends the Attack loop.
            if (Health <= 0 && once)
            {
                once = false;
                died = true;
                Die.Play();
                anim.Play("CottonDeath", -1, 0);
            }
        }
    }
}
