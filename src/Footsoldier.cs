/*
 * Ground enemy that starts chasing when the player is near and roughly level with it. After that,
 * it keeps walking toward the player's side for as long as it stays on screen. Ink hits lower the
 * float Health, and at zero it stops acting and plays its death clip.
 */
using UnityEngine;

public class FootSoldier : MonoBehaviour
{
    public SpriteRenderer SR;
    public GameObject Player;
    public Rigidbody2D rb;
    public Animator anim;
    public float Distance;
    public float StartDistance;
    public float MovementSpeed;
    private bool died;
    public float Health = 2;
    private bool Chase;
    public AudioSource Moveing;
    public AudioSource Die;
    private bool once = true;

    private void FixedUpdate()
    {
        if (!died)
        {
            Distance = Vector3.Distance(Player.transform.position, transform.position);

            // Because && binds tighter than ||, this reads as (close and within one unit
            // vertically) or (already chasing and visible). For example, with StartDistance 5, a
            // player 3 away and 0.5 higher starts the chase.
            if (StartDistance > Distance && (Player.transform.position.y - 1 < transform.position.y && Player.transform.position.y + 1 > transform.position.y) || Chase && GetComponent<Renderer>().isVisible)
            {
                anim.SetBool("IsWalking", true);

                Chase = true;
                if (Player.transform.position.x < transform.position.x)
                {
                    SR.flipX = false;
                    // Checking isPlaying keeps the walk sound from restarting on every physics
                    // step.
                    if (!Moveing.isPlaying) Moveing.Play();
                    rb.velocity = new Vector2(-MovementSpeed, rb.velocity.y);
                }
                else
                {
                    SR.flipX = true;
                    if (!Moveing.isPlaying) Moveing.Play();
                    rb.velocity = new Vector2(MovementSpeed, rb.velocity.y);
                }
            }
            else
            {
                anim.SetBool("IsWalking", false);
            }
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
                anim.Play("CookieSnailDie", -1, 0);
            }
        }
    }
}
