/*
 * Each physics step turns PS so that its forward axis points at the player.
 */
using UnityEngine;

public class CookieFollowPlayer : MonoBehaviour
{
    public GameObject player;

    private void FixedUpdate()
    {
        PS.transform.LookAt(player.transform);
    }

    public GameObject PS;
}
