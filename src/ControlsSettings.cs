/*
 * Serializable control settings: a list of type names plus the active type, stored by name, so its
 * index is found by searching the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ControlsSettings
{
    [SerializeField] private List<string> _controlTypes;
    [SerializeField] private string _activeControlType;

    public string GetControlTypeByIndex(int index)
    {
        return _controlTypes[index];
    }

    public void SetActiveControlType(string controlType)
    {
        _activeControlType = controlType;
    }

    // -1 when the active type is not in the list.
    public int GetIndexOfActiceControls()
    {
        return _controlTypes.IndexOf(_activeControlType);
    }
}
