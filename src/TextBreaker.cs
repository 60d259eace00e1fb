/*
 * Animates a set of letter sprites in and out. Each letter starts at zero scale, turned 60° and
 * transparent, and eases back to its pose. It then holds and shrinks away, with start times
 * staggered across _delayTime. Done is raised once the whole sequence has had time to finish.
 */
using DG.Tweening;
using UnityEngine;

public class TextBreaker : Breaker
{
    public bool playOnAwake;

    [SerializeField] private Transform _letters;
    [SerializeField] private float _delayTime = 0.5f;
    [SerializeField] private float _stayTime = 1f;

    [SerializeField] private float _animSpeed = 0.4f;

    protected override void Start()
    {
        base.Start();

        // Starts hidden; PlayAnimation reactivates the object.
        gameObject.SetActive(false);

        if (playOnAwake)
        {
            PlayAnimation();
        }
    }

    public void PlayAnimation()
    {
        gameObject.SetActive(true);

        int count = _letters.childCount;
        float rot = 60f;

        // Per-letter stagger: with 5 letters and a 0.5s delay the interval is 0.1s, so letter 3
        // starts at 0.3s.
        float interval = _delayTime / count;

        for (var i = 0; i < count; i++)
        {
            var child = _letters.GetChild(i);
            var sprite = child.GetComponent<SpriteRenderer>();

            child.localScale = Vector3.zero;

            var eulerAngles = child.localRotation.eulerAngles;

            child.localRotation = Quaternion.Euler(eulerAngles + new Vector3(0f, 0f, rot));
            // A zero-duration fade sets alpha to 0 at once.
            sprite.DOFade(0f, 0f);

            child.DOScale(Vector2.one, _animSpeed).SetEase(Ease.OutBack).SetDelay(interval * i);
            child.DOLocalRotate(eulerAngles, _animSpeed, RotateMode.Fast).SetEase(Ease.OutBack)
                .SetDelay(interval * i);
            sprite.DOFade(1f, _animSpeed).SetEase(Ease.OutBack).SetDelay(interval * i);

            // The shrink starts _stayTime after the grow begins. With _animSpeed 0.4 and _stayTime
            // 1, each letter rests fully shown for 0.6s.
            child.DOScale(Vector2.zero, _animSpeed).SetEase(Ease.InBack)
                .SetDelay(interval * i + _stayTime);
        }

        // Timed to cover the last letter. It starts at _delayTime minus one interval, then shrinks
        // for _animSpeed after _stayTime, so everything ends within this sum.
        Invoke("AnimationDone", _animSpeed + _delayTime + _stayTime);
    }
}
