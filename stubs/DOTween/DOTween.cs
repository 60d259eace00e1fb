// Replacement for DOTween: eased tweens from a value's start to its end value, run by Host.Run.
using System;
using System.Collections.Generic;

namespace DG.Tweening;

public enum Ease
{
    Linear,
    InQuad,
    OutExpo,
    InOutQuart,
    OutBack,
    InBack
}

public enum RotateMode
{
    Fast
}

public class Tween
{
    internal object target;
    internal float begin;
    internal float duration;
    internal float delay;
    internal Ease ease;

    // Takes the start value and gives what applies an eased 0 to 1.
    internal Func<Action<float>> start;
    private Action<float> _apply;

    public Tween SetEase(Ease ease)
    {
        this.ease = ease;
        return this;
    }

    public Tween SetTarget(object target)
    {
        this.target = target;
        return this;
    }

    public Tween SetDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    // Returns true once the tween has ended.
    internal bool Step()
    {
        float time = UnityEngine.Time.time - begin - delay;

        if (time < 0f)
        {
            return false;
        }

        _apply ??= start();
        float t = duration > 0f ? time / duration : 1f;
        _apply(t >= 1f ? 1f : Eased(t));
        return t >= 1f;
    }

    private float Eased(float t) => ease switch
    {
        Ease.InQuad => t * t,
        Ease.OutExpo => 1f - MathF.Pow(2f, -10f * t),
        Ease.InOutQuart => t < 0.5f ? 8f * t * t * t * t : 1f - MathF.Pow(2f - 2f * t, 4f) / 2f,
        Ease.OutBack => 1f + 2.70158f * MathF.Pow(t - 1f, 3f) + 1.70158f * MathF.Pow(t - 1f, 2f),
        Ease.InBack => 2.70158f * t * t * t - 1.70158f * t * t,
        _ => t
    };
}

public static class DOTween
{
    private static readonly List<Tween> tweens = new();

    public static Tween To(Func<float> getter, Action<float> setter, float endValue, float duration)
        => Add(null, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);

    public static void Kill(object target) => tweens.RemoveAll(t => t.target == target);

    internal static Tween Add<T>(object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
    {
        var tween = new Tween
        {
            target = target,
            begin = UnityEngine.Time.time,
            duration = duration,
            start = () =>
            {
                T from = getter();
                return t => setter(lerp(from, endValue, t));
            }
        };

        tweens.Add(tween);
        return tween;
    }

    // Tweens run in the order they were made, so a later one on the same value wins.
    internal static void Step() => tweens.RemoveAll(t => t.Step());
}
