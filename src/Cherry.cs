using UnityEngine;

public class Cherry : MonoBehaviour
{
    public float movementspeed;

    // Update is called once per frame
    private void Update()
    {
        // Sets the velocity every frame, so the cherry keeps a constant leftward speed whatever it
        // hits.
        GetComponent<Rigidbody2D>().velocity = Vector2.left * movementspeed;
        // Invoke is called again each frame, so several delayed calls are queued. The first one
        // removes the object about two seconds after spawning.
        Invoke("Destroy", 2.0f);
    }

    private void Destroy() //After a few seconds destroy self
    {
        Destroy(gameObject);
    }
}
