/*
 * Switch button tied to the control scheme. It starts on the index of the active control type, and
 * each state change activates the control type at the new index.
 */
using UnityEngine;

public class ButtonControls : ButtonSwitch
{
    [SerializeField] private GameSettings _settings;

    protected override void OnStateChanged(int stateIndex)
    {
        base.OnStateChanged(stateIndex);

        _settings.mainControls.SetActiveControlType(_settings.mainControls.GetControlTypeByIndex(stateIndex));
    }

    protected override int GetStartState()
    {
        Debug.Log("_settings.mainControls.GetIndexOfActiceControls() : " + _settings.mainControls.GetIndexOfActiceControls());

        return _settings.mainControls.GetIndexOfActiceControls();
    }
}
