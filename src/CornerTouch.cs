using System;
using UnityEngine;

/// <summary>
/// Raises Down for a touch that begins in its part of the screen and Up for one that ends there.
/// Left and Right are halves, the others quarters. Screen y goes up.
/// </summary>
public class CornerTouch : MonoBehaviour
{
    public enum Type
    {
        UpperLeft,
        UpperRight,
        LowerLeft,
        LowerRight,
        Left,
        Right
    }

    public Type type;

    public Action Down = () => { };
    public Action Up = () => { };

    private void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            if (!IsInside(touch.position))
            {
                continue;
            }

            if (touch.phase == TouchPhase.Began)
            {
                Down();
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                Up();
            }
        }
    }

    private bool IsInside(Vector2 position)
    {
        bool left = position.x < Screen.width / 2f;
        bool lower = position.y < Screen.height / 2f;

        switch (type)
        {
            case Type.UpperLeft:
                return left && !lower;
            case Type.UpperRight:
                return !left && !lower;
            case Type.LowerLeft:
                return left && lower;
            case Type.LowerRight:
                return !left && lower;
            case Type.Left:
                return left;
            default:
                return !left;
        }
    }
}
