/*
 * Character choice tile placed in one screen corner or half during character selection. SetCorner
 * sizes and positions the tile for its region in a reference space 1080 units tall, and sets the
 * point the content moves to if chosen. CornerTouch Down and Up events drive a press animation and
 * are passed on through Down and Up with this item as the argument. Afterwards Use or DontUse
 * unsubscribes from touches. Use moves the content to its target and gives the corner to the
 * CornerTouch, while DontUse shrinks the content away.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelectorItem : MonoBehaviour
{
    [SerializeField] private CornerTouch _controls;
    [SerializeField] private Image _progressImage;
    [SerializeField] private Image _fillImage;
    [SerializeField] private Image _outline;
    [SerializeField] private Image _tapFrame;
    [SerializeField] private Transform _punchContainer;
    [SerializeField] private RectTransform _animateTo;
    [SerializeField] private OddmanSkin _skin;

    /// <summary>
    /// Default no-op handlers mean raising these needs no null check. Passing the item lets a
    /// listener tell the tiles apart.
    /// </summary>
    public Action<CharacterSelectorItem> Down = a => { };
    public Action<CharacterSelectorItem> Up = a => { };

    /// <summary>
    /// Region stored by SetCorner and copied into the CornerTouch in Use.
    /// </summary>
    private CornerTouch.Type _corner;
    private Color _startColor;

    private Color _tapFrameColorStart;
    private Color _tapFrameColorEnd;

    private void Start()
    {
        _controls.Down += OnDown;
        _controls.Up += OnUp;

        _progressImage.color = _skin.color;

        // Mixing with alpha 1 gives the skin colour fully transparent, and 0.8 leaves a fifth of
        // its alpha. Pressing therefore fades the frame slightly in, and releasing fades it out
        // again.
        _tapFrameColorStart = _skin.GetColorMixedWithAlpha(1f);
        _tapFrameColorEnd = _skin.GetColorMixedWithAlpha(0.8f);
        _tapFrame.color = _tapFrameColorStart;
    }

    private void OnDestroy()
    {
        _controls.Down -= OnDown;
        _controls.Up -= OnUp;
    }

    public void SetCorner(CornerTouch.Type corner, bool smooth = false)
    {
        _corner = corner;

        RectTransform rectTrans = GetComponent<RectTransform>();

        // Screen width in the same units as the fixed 1080 height. A 1920x1080 screen gives 1920,
        // and a 2400x1080 screen gives 2400.
        float width = (float) Screen.width / Screen.height * 1080f;
        float heightHalf = 1080f / 2f;

        float panelWidth = width;
        float panelHeight = 1080f;

        // Left and Right take half the width and the full height. The four corner types take half
        // the width and half the height; at width 1920 that is 960x540.
        if (corner == CornerTouch.Type.Left || corner == CornerTouch.Type.Right)
        {
            panelWidth = width / 2f;
            panelHeight = 1080f;
        }
        else
        {
            panelWidth = width / 2f;
            panelHeight = heightHalf;
        }

        // Positions are panel centres relative to the screen centre. A 960x540 corner panel
        // therefore sits at ±480, ±270.
        float offsetX = panelWidth / 2f;
        float offsetY = panelHeight / 2f;

        // If the corner matches none of the six branches, both values stay at zero and the panel
        // is centred.
        Vector2 pos = Vector2.zero;
        Vector2 animTo = Vector2.zero;

        if (corner == CornerTouch.Type.UpperLeft)
        {
            pos = new Vector2(-offsetX, offsetY);
            // The target is pulled 60 units inward toward the screen centre on both axes.
            // Upper-left (-480, 270) becomes (-420, 210).
            animTo = new Vector2(-offsetX + 60f, offsetY - 60f);
        }

        else if (corner == CornerTouch.Type.UpperRight)
        {
            pos = new Vector2(offsetX, offsetY);
            animTo = new Vector2(offsetX - 60f, offsetY - 60f);
        }

        else if (corner == CornerTouch.Type.LowerLeft)
        {
            pos = new Vector2(-offsetX, -offsetY);
            animTo = new Vector2(-offsetX + 60f, -offsetY + 60f);
        }

        else if (corner == CornerTouch.Type.LowerRight)
        {
            pos = new Vector2(offsetX, -offsetY);
            animTo = new Vector2(offsetX - 60f, -offsetY + 60f);
        }
        else if (corner == CornerTouch.Type.Left)
        {
            pos = new Vector2(-offsetX, 0f);
            // For Left and Right the target uses -offsetY, so it lies near the bottom edge while
            // the panel itself is vertically centred.
            animTo = new Vector2(-offsetX + 60f, -offsetY + 60f);
        }
        else if (corner == CornerTouch.Type.Right)
        {
            pos = new Vector2(offsetX, 0f);
            animTo = new Vector2(offsetX - 60f, -offsetY + 60f);
        }

        // With smooth, size and position tween over one second; otherwise they snap at once.
        // _animateTo is set immediately in both cases.
        if (smooth == false)
        {
            rectTrans.sizeDelta = new Vector2(panelWidth, panelHeight);
            rectTrans.anchoredPosition = pos;
        }
        else
        {
            rectTrans.DOSizeDelta(new Vector2(panelWidth, panelHeight), 1f).SetEase(Ease.InOutQuart);
            rectTrans.DOAnchorPos(pos, 1f).SetEase(Ease.InOutQuart);
        }

        _animateTo.anchoredPosition = animTo;
    }

    /// <summary>
    /// Raises Down first, then kills running tweens on every animated part so a new press restarts
    /// cleanly. The outline hides and the progress ring refills from 0 over 0.75s. The content
    /// punches from unit scale, and the fill and frame tween to their pressed colours.
    /// </summary>
    private void OnDown()
    {
        Down(this);

        _progressImage.DOKill();
        _punchContainer.DOKill();
        _fillImage.DOKill();
        _tapFrame.DOKill();

        _outline.enabled = false;

        _punchContainer.transform.localScale = Vector3.one;

        _progressImage.fillAmount = 0f;
        _progressImage.DOFillAmount(1f, 0.75f).SetEase(Ease.OutExpo);

        _punchContainer.transform.DOPunchScale(Vector3.one * 0.2f, 0.3f, 10);
        _fillImage.DOColor(_skin.GetContrastColor(), 0.4f).SetEase(Ease.OutExpo);
        _tapFrame.DOColor(_tapFrameColorEnd, 0.4f).SetEase(Ease.OutExpo);
    }

    /// <summary>
    /// Reverses the press: the outline returns, progress drains to 0, the fill goes back to white
    /// and the frame returns to its start colour.
    /// </summary>
    private void OnUp()
    {
        Up(this);

        _progressImage.DOKill();
        _punchContainer.DOKill();
        _fillImage.DOKill();
        _tapFrame.DOKill();

        _outline.enabled = true;

        _progressImage.DOFillAmount(0f, 0.5f).SetEase(Ease.OutExpo);
        _fillImage.DOColor(Color.white, 0.2f).SetEase(Ease.OutExpo);
        _tapFrame.DOColor(_tapFrameColorStart, 0.2f).SetEase(Ease.OutExpo);
    }

    /// <summary>
    /// Stops reacting to touches, then moves the content to the _animateTo position over 1s. The
    /// frame colour tween waits 1s, so it begins as the move ends. Setting _controls.type applies
    /// the chosen corner to the touch control.
    /// </summary>
    public void Use()
    {
        _controls.Down -= OnDown;
        _controls.Up -= OnUp;

        _punchContainer.DOLocalMove(_animateTo.localPosition, 1f).SetEase(Ease.InOutQuart);
        _tapFrame.DOColor(_tapFrameColorStart, 1f).SetEase(Ease.InOutQuart).SetDelay(1f);

        _controls.type = _corner;
    }

    /// <summary>
    /// Stops reacting to touches and scales the content to zero. The InBack ease dips the other way
    /// first, so it grows slightly before vanishing.
    /// </summary>
    public void DontUse()
    {
        _controls.Down -= OnDown;
        _controls.Up -= OnUp;
        _punchContainer.transform.DOKill();
        _punchContainer.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack);
    }

    public OddmanSkin GetSkin()
    {
        return _skin;
    }

    public CornerTouch GetControls()
    {
        return _controls;
    }
}
