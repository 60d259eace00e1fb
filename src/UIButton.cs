/*
 * A click calls ClickAction, which does nothing here and is overridden by subclasses.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIButton : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        ClickAction();
    }

    protected virtual void ClickAction()
    {
    }
}
