// Stand-in for the Unity engine: how a click reaches a button.
namespace UnityEngine.EventSystems;

public class PointerEventData
{
}

public interface IPointerClickHandler
{
    void OnPointerClick(PointerEventData eventData);
}
