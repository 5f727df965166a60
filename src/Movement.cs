/*
 * Player controls: A and D set horizontal velocity and facing, and W jumps when grounded. Landing
 * on anything tagged Ground allows jumping again and ends the jump animation.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public Rigidbody2D rb;
    public float MovementSpeed;
    public float JumpForce;
    public SpriteRenderer SR;
    public bool IsTouchingGround;
    public AudioSource JumpSF;
    public Animator anim;
    private bool jumpPressed;

    private void Update()
    {
        // A key-down lasts one rendered frame, which may hold no physics step, so it is kept here
        // for the next FixedUpdate.
        if (Input.GetKeyDown(KeyCode.W))
            jumpPressed = true;
    }

    private void FixedUpdate()
    {
        // A is checked first, so holding both keys moves left.
        if (Input.GetKey(KeyCode.A))
        {
            anim.SetBool("IsWalking", true);
            SR.flipX = true;
            rb.velocity = new Vector2(-MovementSpeed, rb.velocity.y);
        }
        else if (Input.GetKey(KeyCode.D))
        {
            anim.SetBool("IsWalking", true);
            SR.flipX = false;
            rb.velocity = new Vector2(MovementSpeed, rb.velocity.y);
        }
        else if (IsTouchingGround)
        {
            anim.SetBool("IsWalking", false);
        }

        if (jumpPressed)
            if (IsTouchingGround)
            {
                JumpSF.Play();
                anim.SetBool("IsJumping", true);
                IsTouchingGround = false;
                rb.AddForce(Vector2.up * JumpForce);
            }
        // The press is dropped on every step, so a W pressed in the air is not held over until
        // landing.
        jumpPressed = false;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Ground")
        {
            anim.SetBool("IsJumping", false);
            IsTouchingGround = true;
        }
    }
}
