/*
 * Plays the TextBreaker logo when the game starts. OnValidate finds the TextBreaker on this object
 * and clears its playOnAwake flag, so it doesn't also play from its own Start.
 */
using UnityEngine;

public class StartLogo : StartEffect
{
    [SerializeField] private TextBreaker _textBreaker;

    protected override void OnValidate()
    {
        base.OnValidate();

        if (_textBreaker == null)
        {
            _textBreaker = GetComponent<TextBreaker>();
        }

        if (_textBreaker != null && _textBreaker.playOnAwake)
        {
            _textBreaker.playOnAwake = false;
        }
    }

    protected override void OnStartGame()
    {
        base.OnStartGame();

        _textBreaker.PlayAnimation();
    }
}
