/*
 * Mutes by setting the global listener volume to 0 and unmutes with 1; only exactly 0 counts as
 * muted, and Awake stores the instance statically.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager script;

    private void Awake()
    {
        script = this;
    }

    public void SetMuted()
    {
        AudioListener.volume = 0f;
    }

    public void SetNotMuted()
    {
        AudioListener.volume = 1f;
    }

    public bool GetIsMuted()
    {
        return AudioListener.volume == 0f;
    }
}
