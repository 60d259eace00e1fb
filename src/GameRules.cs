/*
 * StartGame fires GameStarted, AddScore adds to a protected score that subclasses can override,
 * and Restart reloads the active scene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameRules : MonoBehaviour
{
    public Action GameStarted = () => { };

    protected int _score;

    public void StartGame()
    {
        GameStarted();
    }

    public virtual void AddScore(int points)
    {
        _score += points;
    }

    public void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
