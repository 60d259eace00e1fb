// Replacement for DOTween: the shortcuts that start a tween on a component's value.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening;

public static class ShortcutExtensions
{
    private static float Lerp(float a, float b, float t) => a + (b - a) * t;
    private static Vector2 Lerp(Vector2 a, Vector2 b, float t) => a + (b - a) * t;
    private static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;

    // Swings around the start value and ends on it.
    private static Func<Vector3, Vector3, float, Vector3> Punch(int vibrato) =>
        (from, punch, t) => from + punch * (MathF.Sin(t * vibrato * MathF.PI) * (1f - t));

    public static void DOKill(this Component target) => DOTween.Kill(target);

    public static Tween DOLocalMoveX(this Transform target, float endValue, float duration)
    {
        return DOTween.Add(target, () => target.localPosition.x,
            x => target.localPosition = target.localPosition with { x = x }, endValue, duration, Lerp);
    }

    public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration)
        => DOTween.Add(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, Lerp);

    public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        => DOTween.Add(target, () => target.localScale, v => target.localScale = v, endValue, duration, Lerp);

    /// <summary>
    /// The mode argument is ignored and the Euler angles are blended component by component,
    /// whereas DOTween uses the mode to choose the rotation path.
    /// </summary>
    public static Tween DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
    {
        return DOTween.Add(target, () => target.localRotation.eulerAngles,
            v => target.localRotation = Quaternion.Euler(v), endValue, duration, Lerp);
    }

    public static Tween DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato)
        => DOTween.Add(target, () => target.localScale, v => target.localScale = v, punch, duration, Punch(vibrato));

    public static Tween DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato)
        => DOTween.Add(target, () => target.localPosition, v => target.localPosition = v, punch, duration, Punch(vibrato));

    public static Tween DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        => DOTween.Add(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, Lerp);

    public static Tween DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        => DOTween.Add(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, Lerp);

    public static Tween DOFillAmount(this Image target, float endValue, float duration)
        => DOTween.Add(target, () => target.fillAmount, v => target.fillAmount = v, endValue, duration, Lerp);

    public static Tween DOColor(this Image target, Color endValue, float duration)
        => DOTween.Add(target, () => target.color, v => target.color = v, endValue, duration, Color.Lerp);

    public static Tween DOFade(this SpriteRenderer target, float endValue, float duration)
        => DOTween.Add(target, () => target.color.a, a => target.color = target.color with { a = a }, endValue, duration, Lerp);
}
