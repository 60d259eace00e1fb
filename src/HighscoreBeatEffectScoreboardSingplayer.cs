/*
 * Plays the default animation when the highscore is beaten. The public PlayParticles method starts
 * the celebration burst.
 */
using UnityEngine;

public class HighscoreBeatEffectScoreboardSingplayer : HighscoreBeatEffect
{
    [SerializeField] private Animation _animation;
    [SerializeField] private ParticleSystem _particleSystem;
    [SerializeField] private ParticleSystem _celebrationBurst;

    protected override void HighscoreBeat()
    {
        _animation.Play();
    }

    public void PlayParticles()
    {
        _celebrationBurst.Play();
    }
}
