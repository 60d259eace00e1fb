/*
 * Plays "GiveCoins" when the currency amount rises and "TakeCoins" when it falls. Each change is
 * compared with the last amount seen.
 */
using UnityEngine;

public class CoinsGiveAnimation : MonoBehaviour
{
    [SerializeField] private Animation _animation;
    [SerializeField] private Currency _currency;

    private int _oldValue = -1;

    private void OnValidate()
    {
        if (_animation == null)
        {
            _animation = GetComponent<Animation>();
        }
    }

    private void Start()
    {
        // The baseline is taken in Start, so the first change is compared against the real
        // starting amount.
        _oldValue = _currency.Amount;

        _currency.OnChange += OnChange;
    }

    private void OnDestroy()
    {
        _currency.OnChange -= OnChange;
    }

    private void OnChange(CountedObject currency)
    {
        int value = currency.Amount;

        // Change events that leave the amount equal play nothing and keep the baseline.
        if (value.Equals(_oldValue))
        {
            return;
        }

        if (value > _oldValue)
        {
            _animation.Play("GiveCoins", PlayMode.StopAll);
        }
        else
        {
            _animation.Play("TakeCoins", PlayMode.StopAll);
        }

        _oldValue = value;
    }
}
