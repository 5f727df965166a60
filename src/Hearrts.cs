/*
 * Destroys this object when it collides with anything tagged Ground or Player.
 */
using UnityEngine;

public class Hearrts : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.tag == "Ground" || collision.collider.tag == "Player")
        {
            Destroy(gameObject);
        }
    }
}
