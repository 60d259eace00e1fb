using System;
using UnityEngine;

public class RulesIsland : GameRules
{
    public Action BossReached = () => { };

    [SerializeField] private int _bossScore;

    public override void AddScore(int points)
    {
        base.AddScore(points);

        // Raised once, by the points that reach the boss score.
        if (_score >= _bossScore && _score - points < _bossScore)
        {
            BossReached();
        }
    }
}
