// Stand-in for the Unity engine: screen and speaker. Each prints a line when it plays, and keeps it.
using System.Collections.Generic;

namespace UnityEngine;

public enum PlayMode
{
    StopAll
}

public class AnimationState
{
    public float normalizedTime;
    public float speed = 1f;
}

public class Animation : Behaviour
{
    [SerializeField] private string _clip;

    private readonly Dictionary<string, AnimationState> _states = new();

    public string played;

    public AnimationState this[string name]
        => _states.TryGetValue(name, out var state) ? state : _states[name] = new AnimationState();

    public void Play() => Play(_clip, PlayMode.StopAll);

    /// <summary>
    /// Only the clip name is recorded and printed; no clip runs and no animation events fire,
    /// unlike Unity.
    /// </summary>
    public void Play(string animation, PlayMode mode) => played = Host.Show(this, "animation", animation);
}

public class AudioClip : Object
{
}

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public string played;

    public void Play() => PlayOneShot(clip);

    public void PlayOneShot(AudioClip clip) => played = Host.Show(this, "sound", clip.name);
}

public class ParticleSystem : Component
{
    public string played;

    public void Play() => played = Host.Show(this, "particles", "play");
}

public class SpriteRenderer : Component
{
    public Color color = Color.white;
}
