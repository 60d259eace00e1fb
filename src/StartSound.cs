/*
 * Plays a random start sound when the game starts.
 */
using UnityEngine;

public class StartSound : StartEffect
{
    [SerializeField] private RandomSound _startSound;

    protected override void OnStartGame()
    {
        base.OnStartGame();

        _startSound.Play();
    }
}
