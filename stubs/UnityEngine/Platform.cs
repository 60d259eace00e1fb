// Stand-in for the Unity engine: screen, touch screen, clock, console, saved settings and listener.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public static class Screen
{
    /// <summary>
    /// Fixed at 1920 by 1080 here, whereas Unity reports the real screen size.
    /// </summary>
    public static int width = 1920;
    public static int height = 1080;
}

public enum TouchPhase
{
    Began,
    Ended
}

public record struct Touch(Vector2 position, TouchPhase phase);

public static class Input
{
    public static Touch[] touches = new Touch[0];
}

public static class Time
{
    public static float time => Host.frame / 60f;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    public static void LogWarning(object message) => Console.WriteLine(message);
}

public static class PlayerPrefs
{
    private static readonly Dictionary<string, int> values = new();

    public static int GetInt(string key) => values.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => values[key] = value;
}

public static class AudioListener
{
    public static float volume = 1f;
}
