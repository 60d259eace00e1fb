/*
 * Base class for effects that raise Done from AnimationDone. Done starts as a no-op, so calling it
 * needs no null check.
 */
using System;
using UnityEngine;

public class Breaker : MonoBehaviour
{
    public Action Done = () => { };

    protected virtual void Start()
    {
    }

    protected virtual void AnimationDone()
    {
        Done();
    }
}
