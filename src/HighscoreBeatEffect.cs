/*
 * Base class for effects that run when the single-player rules report a beaten highscore. It
 * subscribes to ScoreWasBeat in Start, unsubscribes in OnDestroy, and forwards each event to the
 * overridable HighscoreBeat.
 */
using UnityEngine;

public class HighscoreBeatEffect : MonoBehaviour
{
    [SerializeField] private RulesSinglePlayerWithHighscore _rules;

    private void OnValidate()
    {
        if (_rules == null)
        {
            _rules = FindObjectOfType<RulesSinglePlayerWithHighscore>();
        }
    }

    private void Start()
    {
        _rules.ScoreWasBeat += OnHighscoreBeat;
    }

    private void OnDestroy()
    {
        _rules.ScoreWasBeat -= OnHighscoreBeat;
    }

    private void OnHighscoreBeat()
    {
        HighscoreBeat();
    }

    protected virtual void HighscoreBeat()
    {
    }
}
