/*
 * Play plays one clip, picked uniformly at random, as a one-shot on the set source.
 */
using UnityEngine;

public class RandomSound : MonoBehaviour
{
    [SerializeField] private AudioSource _source;
    [SerializeField] private AudioClip[] _clips;

    public void Play()
    {
        _source.PlayOneShot(_clips[Random.Range(0, _clips.Length)]);
    }
}
