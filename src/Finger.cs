/*
 * Flying enemy that, while visible, steers diagonally toward the player and starts its attack clip
 * when within DistanceToAttack. The attacking flag stops that clip from restarting until
 * ReturnToNormal clears it. With the default Health, a single ink hit kills it.
 */
using System.Collections;
using UnityEngine;

public class Finger : MonoBehaviour
{
    public GameObject Player;
    public float Speed;
    public float DistanceToAttack;
    public bool attacking;
    private bool died;
    public int Health = 1;
    public Animator anim;
    public AudioSource Die;
    public SpriteRenderer SR;
    public Rigidbody2D rb;

    private void Start()
    {
        StartCoroutine(Charge());
    }

    public void ReturnToNormal() //Resets the Anim states
    {
        attacking = false;
        anim.Play("Fingeridle");
    }

    private IEnumerator Charge()
    {
        while (!died)
        {
            // The distance is measured on every pass, but it is used below only when the enemy is
            // visible.
            var distance = Vector2.Distance(transform.position, Player.transform.position);
            if (GetComponent<Renderer>().isVisible)
            {
                if (distance < DistanceToAttack && !attacking)
                {
                    attacking = true;
                    anim.Play("FingerAttack", -1, 0);
                }

                // Whenever the x positions differ, each axis gets the full Speed, so the finger
                // moves about 1.41 times Speed, for example about 2.83 for Speed 2. When x is
                // equal, the velocity is left as it was.
                if (Player.transform.position.x < transform.position.x)
                {
                    SR.flipX = false;
                    if (Player.transform.position.y > transform.position.y)
                    {
                        rb.velocity = new Vector2(-Speed, Speed);
                    }
                    else
                    {
                        rb.velocity = new Vector2(-Speed, -Speed);
                    }
                }
                else if (Player.transform.position.x > transform.position.x)
                {
                    SR.flipX = true;
                    if (Player.transform.position.y > transform.position.y)
                    {
                        rb.velocity = new Vector2(Speed, Speed);
                    }
                    else
                    {
                        rb.velocity = new Vector2(Speed, -Speed);
                    }
                }

                // On a visible pass the loop yields here and again below, so steering is updated
                // every second frame.
                yield return null;
            }

            yield return null;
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
                anim.Play("FingerDeath", -1, 0);
            }
        }
    }
}
