/*
 * Stores itself in a static field on Awake; GetPlugin returns another component on the same
 * object.
 */
using UnityEngine;

public class Camera2D : MonoBehaviour
{
    public static Camera2D script;

    private void Awake()
    {
        script = this;
    }

    public T GetPlugin<T>()
    {
        return GetComponent<T>();
    }
}
