// Stand-in for the Unity engine: the UI image.
namespace UnityEngine.UI;

public class Image : Behaviour
{
    public Color color = Color.white;
    public float fillAmount = 1f;
}
