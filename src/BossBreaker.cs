/*
 * Hides this boss-intro object when it starts, then shows it and plays its "Show" animation when
 * the island rules raise BossReached. Resume shakes the 2D camera and plays the rumble sound.
 */
using UnityEngine;

public class BossBreaker : Breaker
{
    [SerializeField] private RulesIsland _rules;
    [SerializeField] private Animation _animation;

    [SerializeField] private AudioSource _soundRumble;

    protected override void Start()
    {
        base.Start();

        gameObject.SetActive(false);

        // The subscription still happens after deactivation because Start runs to its end.
        // OnDestroy removes it.
        _rules.BossReached += OnBossReached;
    }

    private void OnDestroy()
    {
        _rules.BossReached -= OnBossReached;
    }

    private void OnBossReached()
    {
        gameObject.SetActive(true);

        _animation.Play("Show", PlayMode.StopAll);
    }

    public void Pause()
    {
    }

    public void Resume()
    {
        Camera2D.script.GetPlugin<Camera2DShake>().Shake();
        _soundRumble.Play();
    }
}
