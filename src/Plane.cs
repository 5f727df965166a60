/*
 * Flying bomber that patrols between MinXPosition and MaxXPosition. Every 3.2 to 5.1 seconds it
 * drops a bomb one unit below itself, whether or not it is on screen; only the drop sound needs it
 * to be visible.
 */
using System.Collections;
using UnityEngine;

public class Plane : MonoBehaviour
{
    public SpriteRenderer SR;
    public float BombIntervals;
    public GameObject Bomb;
    public AudioSource DropBomb;


    public float MaxXPosition;
    public float MinXPosition;
    public float MovementSpeed;
    public Rigidbody2D rb;
    public bool Left;

    private void Start()
    {
        StartCoroutine(BombAway());
    }

    private void FixedUpdate()
    {
        if (Left)
        {
            // Reaching an edge only flips Left, and the velocity is reversed on the next physics
            // step.
            if (transform.position.x <= MinXPosition)
            {
                Left = false;
            }
            else
            {
                SR.flipX = false;
                rb.velocity = new Vector2(-MovementSpeed, rb.velocity.y);
            }
        }
        else
        {
            if (transform.position.x >= MaxXPosition)
            {
                Left = true;
            }
            else
            {
                SR.flipX = true;
                rb.velocity = new Vector2(MovementSpeed, rb.velocity.y);
            }
        }
    }

    private IEnumerator BombAway()
    {
        while (true)
        {
            if (GetComponent<Renderer>().isVisible) DropBomb.Play();
            Instantiate(Bomb, transform.position - Vector3.up, Quaternion.identity);
            // The random draw replaces BombIntervals each time, so the field's set value lasts
            // only until the first drop.
            BombIntervals = Random.Range(3.2f, 5.1f);


            yield return new WaitForSeconds(BombIntervals);
        }
    }
}
