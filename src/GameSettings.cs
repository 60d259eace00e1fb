/*
 * An asset that holds the main ControlsSettings.
 */
using UnityEngine;

public class GameSettings : ScriptableObject
{
    public ControlsSettings mainControls;
}
