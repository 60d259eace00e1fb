using UnityEngine;

/// <summary>
/// Base for effects of the game start. It subscribes in Awake, as Start may never run on an object
/// that another script hides first.
/// </summary>
public class StartEffect : MonoBehaviour
{
    [SerializeField] private GameRules _rules;

    protected virtual void OnValidate()
    {
        // Editor time: falls back to the first GameRules found in the scene.
        if (_rules == null)
        {
            _rules = FindObjectOfType<GameRules>();
        }
    }

    private void Awake()
    {
        _rules.GameStarted += OnStartGame;
    }

    private void OnDestroy()
    {
        _rules.GameStarted -= OnStartGame;
    }

    protected virtual void OnStartGame()
    {
    }
}
