/*
 * Shows the currency amount as a fill level by scrubbing the paused "Volume" animation clip. The
 * Ratio property writes the clip's normalizedTime, and each currency change tweens Ratio toward
 * the new level.
 */
using DG.Tweening;
using UnityEngine;

public class CoinFill : MonoBehaviour
{
    [SerializeField] private Animation _animation;
    [SerializeField] private Currency _currency;

    private float _ratio;
    private float _oldRatio = -1;

    private float Ratio
    {
        get { return _ratio; }
        set
        {
            _ratio = value;
            _animation["Volume"].normalizedTime = _ratio;
        }
    }


    private void OnValidate()
    {
        if (_animation == null)
        {
            _animation = GetComponent<Animation>();
        }
    }

    private void Start()
    {
        _currency.OnChange += OnChange;
        _animation.Play();
        // Setting speed to 0 after Play freezes the clip, so only normalizedTime written through
        // Ratio moves it.
        _animation["Volume"].speed = 0f;

        // Performs the initial sync. The argument is ignored because the amount is read from
        // _currency.
        OnChange(null);
    }

    private void OnDestroy()
    {
        _currency.OnChange -= OnChange;
    }

    private void OnChange(CountedObject currency)
    {
        // The fill rises in whole steps of 30 coins across 11 levels. For example, 95 coins gives
        // 3 steps, or 3/11 ≈ 0.27, and 330 coins or more reaches 1.
        var steps = Mathf.FloorToInt(_currency.Amount / 30);
        float ratio = 1f / 11f * steps;

        if (ratio > 1f)
        {
            ratio = 1f;
        }
        else if (ratio < 0f)
        {
            ratio = 0f;
        }

        // Skips when the level is unchanged. _oldRatio starts at -1, outside the clamped range, so
        // the first call always tweens.
        if (ratio.Equals(_oldRatio))
        {
            return;
        }

        // Tweens target this object, so Kill stops an unfinished one before the next one starts.
        DOTween.Kill(this);
        DOTween.To(() => Ratio, x => Ratio = x, ratio, 0.3f).SetEase(Ease.InQuad).SetTarget(this);

        _oldRatio = ratio;
    }
}
