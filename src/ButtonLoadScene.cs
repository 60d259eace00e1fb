/*
 * A button whose click loads the scene named in its serialized field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonLoadScene : UIButton
{
    [SerializeField] private string _sceneName;

    protected override void ClickAction()
    {
        SceneManager.LoadScene(_sceneName);
    }
}
