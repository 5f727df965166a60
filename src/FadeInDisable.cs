/*
 * Disable deactivates the GameObject this component sits on, children included.
 */
using UnityEngine;

public class FadeInDisable : MonoBehaviour
{
    public void Disable()
    {
        gameObject.SetActive(false);
    }
}
