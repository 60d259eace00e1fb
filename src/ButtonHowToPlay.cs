/*
 * Stores the current scene name in MainMenu.levelToLoad before the base scene load runs.
 */
using UnityEngine.SceneManagement;

public class ButtonHowToPlay: ButtonLoadScene
{
    protected override void ClickAction()
    {
        MainMenu.levelToLoad = SceneManager.GetActiveScene().name;
        base.ClickAction();
    }
}
