/*
 * Cycles a button through its child ButtonSwitchState objects on each click. It highlights the
 * active state and slides an arrow under it with a DOTween move. OnEnable first resets every state
 * to inactive, then takes the start index from GetStartState unless that returns -1, and applies
 * it. Subclasses react to changes through OnStateChanged.
 */
using DG.Tweening;
using UnityEngine;

public class ButtonSwitch : UIButton
{
    [SerializeField] private ButtonSwitchState[] _states;
    [SerializeField] private Transform _arrow;

    private int _activeId;
    private ButtonSwitchState _oldActive;

    private void OnValidate()
    {
        // Refilled in the editor from child components, so the order of the children sets the
        // state indices.
        _states = GetComponentsInChildren<ButtonSwitchState>();
    }

    private void OnDisable()
    {
        foreach (ButtonSwitchState state in _states)
        {
            state.MakeInactive();
        }
    }

    private void OnEnable()
    {
        foreach (ButtonSwitchState state in _states)
        {
            state.MakeInactive();
        }

        var startState = GetStartState();

        // A result of -1 keeps the previous _activeId, which is 0 on the first enable.
        if (startState != -1)
        {
            _activeId = startState;
        }

        SetState();
    }

    protected virtual int GetStartState()
    {
        return -1;
    }

    protected override void ClickAction()
    {
        _activeId++;

        // Wraps around: with 3 states the index goes 2, then 3, then back to 0.
        if (_activeId > _states.Length - 1)
        {
            _activeId = 0;
        }

        SetState();
    }

    private void SetState()
    {
        if (_oldActive != null)
        {
            _oldActive.MakeInactive();
        }

        _oldActive = _states[_activeId];

        _oldActive.MakeActive();

        // Kills any running arrow tween first, so quick clicks don't start competing moves.
        _arrow.DOKill();
        _arrow.DOLocalMoveX(_oldActive.transform.localPosition.x, 0.4f).SetEase(Ease.OutExpo);

        OnStateChanged(_activeId);
    }
    
    protected virtual void OnStateChanged(int stateIndex)
    {
    }
}
