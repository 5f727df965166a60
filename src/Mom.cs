/*
 * Runs a throwing loop for this object: each round it throws a heart from just left of itself only
 * while its renderer is visible, then waits a random interval. Particle hits tagged Ink lower
 * Health, and the first time it reaches zero the death sound and animation play and the loop stops
 * after its current wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Mom : MonoBehaviour
{
    public Animator anim;
    public GameObject Heart;
    public GameObject StartComic;
    public float MinTimeBetweenAttacks;
    public float MaxTimeBetweenAttacks;
    public float TimeBetweenAttack;
    public float ForceAdded;
    public int Health = 20;
    bool once = true;
    public AudioSource Die;
    public bool died;
    public int rnd;

    private void Start()
    {
        StartCoroutine(Attack());
    }

    IEnumerator Attack()
    {
        while (!died)
        {
            if (GetComponent<Renderer>().isVisible)
            {
                anim.Play("MomThrow", -1, 0);
                // The integer Range excludes its maximum, so rnd is -1, 0 or 1.
                int rnd = UnityEngine.Random.Range(-1, 2);
                GameObject heart = Instantiate(Heart, transform.position - Vector3.right, Quaternion.identity);
                // Leftward throw: with ForceAdded 5 and rnd 1 the impulse is (-6, 3).
                Vector2 force = new Vector2(-1 * (ForceAdded + rnd), 3);
                heart.GetComponent<Rigidbody2D>().AddForce(force, ForceMode2D.Impulse);
            }
            TimeBetweenAttack = UnityEngine.Random.Range(MinTimeBetweenAttacks, MaxTimeBetweenAttacks);
            yield return new WaitForSeconds(TimeBetweenAttack);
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

            // Health keeps falling on later hits, so once stops the death sequence from repeating.
            if (Health <= 0 && once == true)
            {
                once = false;
                died = true;
                Die.Play();
                anim.Play("MomDeath", -1, 0);
            }

        }

    }
    public void ResetBool()
    {
        anim.Play("MomIdle", -1, 0);
    }
}
