/*
 * Shake punches the local position by half a unit in x and y for 0.5 s.
 */
using DG.Tweening;
using UnityEngine;

public class Camera2DShake : MonoBehaviour
{
    public void Shake()
    {
        transform.DOPunchPosition(new Vector3(0.5f, 0.5f, 0f), 0.5f, 10);
    }
}
