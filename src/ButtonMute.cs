/*
 * Switch button where state 1 means muted and state 0 means not muted. Its start state is read
 * from SoundManager and every change is written back to it.
 */
using UnityEngine;

public class ButtonMute : ButtonSwitch
{
    protected override void OnStateChanged(int stateIndex)
    {
        base.OnStateChanged(stateIndex);

        if (stateIndex == 1)
        {
            SoundManager.script.SetMuted();
        }
        else
        {
            SoundManager.script.SetNotMuted();
        }
    }

    protected override int GetStartState()
    {
        return SoundManager.script.GetIsMuted() ? 1 : 0;
    }
}
