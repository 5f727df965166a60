using UnityEngine;

/// <summary>
/// Player walking with A and D, and jumping with W from the ground.
/// </summary>
public class Movement : MonoBehaviour
{
    public Rigidbody2D rb;
    public float MovementSpeed;
    public float JumpForce;
    public SpriteRenderer SR;
    public bool IsTouchingGround;
    public AudioSource JumpSF;
    public Animator anim;

    private void FixedUpdate()
    {
        // A takes priority when both keys are held.
        if (Input.GetKey(KeyCode.A))
        {
            anim.SetBool("IsWalking", true);
            SR.flipX = true;
            var Vel = new Vector2(-MovementSpeed, rb.velocity.y);
            rb.velocity = Vel;
        }
        else if (Input.GetKey(KeyCode.D))
        {
            anim.SetBool("IsWalking", true);
            SR.flipX = false;
            var Vel = new Vector2(MovementSpeed, rb.velocity.y);
            rb.velocity = Vel;
        }
        else if (IsTouchingGround)
        {
            anim.SetBool("IsWalking", false);
        }

        // GetKeyDown in FixedUpdate can miss presses made between physics steps.
        if (Input.GetKeyDown(KeyCode.W))
            if (IsTouchingGround)
            {
                JumpSF.Play();
                anim.SetBool("IsJumping", true);
                // Cleared right away so a second press cannot add force before the landing
                // collision sets it again.
                IsTouchingGround = false;
                rb.AddForce(Vector2.up * JumpForce);
            }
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
