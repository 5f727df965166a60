/*
 * Fires the water gun while J is held and the shared WaterGunBar reports it full. Each shot plays
 * the sound and the Shot animation, empties the bar and clears CanShot, so the next shot waits for
 * WaterGunBar to refill it. The particle system used is chosen by the sprite's facing.
 */
using UnityEngine;

public class Abillities : MonoBehaviour
{
    public ParticleSystem GunWater;
    public ParticleSystem LeftGunWater;
    public AudioSource InkGunFire;
    public WaterGunBar WGB;
    public Animator anim;

    private void FixedUpdate()
    {
        if (Input.GetKey(KeyCode.J) && WGB.CanShot)
        {
            InkGunFire.Play();
            if (GetComponent<SpriteRenderer>().flipX)
            {
                anim.Play("Shot", -1, 0);
                WGB.WaterBar.fillAmount = 0;
                WGB.CanShot = false;
                LeftGunWater.Play();
            }
            else if (!GetComponent<SpriteRenderer>().flipX)
            {
                anim.Play("Shot", -1, 0);
                WGB.WaterBar.fillAmount = 0;
                WGB.CanShot = false;
                GunWater.Play();
            }
        }
    }
}
