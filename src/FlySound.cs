/*
 * Plays the wing-flap RandomSound when PlayWingFlap is called.
 */
using UnityEngine;

public class FlySound : MonoBehaviour
{
    public RandomSound wingFlap;

    public void PlayWingFlap()
    {
        wingFlap.Play();
    }
}
