/*
 * Restarts the game through GameRules on click. OnValidate fills an empty rules reference with the
 * first GameRules in the scene.
 */
using DG.Tweening;

public class GameRulesRestartButton : UIButton
{
    public GameRules rules;

    private void OnValidate()
    {
        if (rules == null) rules = FindObjectOfType<GameRules>();
    }

    protected override void ClickAction()
    {
        rules.Restart();
    }
}
