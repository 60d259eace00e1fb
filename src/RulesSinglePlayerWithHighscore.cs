using System;
using UnityEngine;

public class RulesSinglePlayerWithHighscore : GameRules
{
    public Action ScoreWasBeat = () => { };

    private bool _wasBeat;

    /// <summary>
    /// The best score is kept in PlayerPrefs. ScoreWasBeat is raised once a run, when the score
    /// first passes it.
    /// </summary>
    public override void AddScore(int points)
    {
        base.AddScore(points);

        if (_score <= PlayerPrefs.GetInt("Highscore"))
        {
            return;
        }

        PlayerPrefs.SetInt("Highscore", _score);

        if (!_wasBeat)
        {
            _wasBeat = true;
            ScoreWasBeat();
        }
    }
}
