/*
 * Plays the intro animation only if it hasn't finished yet in this run. Because _wasPlayed is
 * static, later starts raise Done immediately and hide the object.
 */
using UnityEngine;

public class IntroBreaker : Breaker
{
    [SerializeField] private AudioSource _gong;
    [SerializeField] private AudioSource _swoosh1;

    private static bool _wasPlayed = false;

    protected override void Start()
    {
        base.Start();

        if (!_wasPlayed)
        {
            GetComponent<Animation>().Play();
        }
        else
        {
            // Done is raised before hiding, so listeners continue as they would after a finished
            // intro.
            AnimationDone();
            gameObject.SetActive(false);
        }
    }

    protected override void AnimationDone()
    {
        base.AnimationDone();
        // The flag is set only here, in AnimationDone, and not when playback begins.
        _wasPlayed = true;
    }

    public void PlayGong()
    {
        _gong.Play();
    }

    public void PlaySwoosh1()
    {
        _swoosh1.Play();
    }
}
