/*
 * Refills the water bar by waterBarFillRate on each physics step and sets CanShot once it is full;
 * for example, 0.02 per step refills an empty bar in 50 steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaterGunBar : MonoBehaviour
{
    public bool CanShot;
    public Image WaterBar;
    public float waterBarFillRate;

    private void FixedUpdate()
    {
        if (WaterBar.fillAmount < 1)
            WaterBar.fillAmount += waterBarFillRate;
        else
            CanShot = true;
    }

    public void ReturnToIdle()
    {
        GetComponent<Animator>().Play("Idle", -1, 0);
    }
}
