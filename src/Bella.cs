/*
 * Bomb-throwing enemy. While it is alive and on screen, it plays its attack, lobs a bomb leftward
 * and then waits a random interval. Ink particles lower its health until the death clip plays.
 */
using System.Collections;
using UnityEngine;

public class Bella : MonoBehaviour
{
    public float ForceAdded;
    public GameObject Bomb;
    public float MaxInterval;
    public float MinInterval;
    private bool died;
    public int Health = 3;
    public AudioSource Die;
    public AudioSource Bombs;

    private void Start()
    {
        StartCoroutine(ThrowBombs());
    }

    public void Idle()
    {
        GetComponent<Animator>().Play("BalerineIdle", -1, 0);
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
            // The died flag limits the death sound and clip to the first hit that empties Health,
            // and it also ends the throw loop.
            if (Health <= 0 && !died)
            {
                died = true;
                Die.Play();
                GetComponent<Animator>().Play("BalerineDeath", -1, 0);
            }
        }
    }

    private IEnumerator ThrowBombs()
    {
        while (!died)
        {
            if (GetComponent<Renderer>().isVisible)
            {
                Bombs.Play();
                GetComponent<Animator>().Play("BalerineAttack", -1, 0);
                // The attack clip is cut back to idle after one second, whatever the throw
                // interval is.
                Invoke("Idle", 1f);
                var interval = Random.Range(MinInterval, MaxInterval);
                // Random.Range with ints excludes the upper bound, so extraForce is -1, 0 or 1.
                // With ForceAdded 5 the impulse is 4, 5 or 6.
                var extraForce = Random.Range(-1, 2);
                // The bomb spawns one unit left of the thrower and is then pushed further left.
                var bomb = Instantiate(Bomb, transform.position - Vector3.right, Quaternion.identity);
                bomb.GetComponent<Rigidbody2D>().AddForce(Vector2.left * (ForceAdded + extraForce), ForceMode2D.Impulse);

                // Off screen, nothing is thrown and the loop waits only one frame. After a throw,
                // it waits the rolled interval, for example 2.5 s from a range of 2 to 3, plus one
                // frame.
                yield return new WaitForSeconds(interval);
            }

            yield return null;
        }
    }
}
