/*
 * An integer amount that calls OnChange after every set, even when the value is unchanged; the
 * default handler does nothing.
 */
using System;
using UnityEngine;

public class CountedObject : ScriptableObject
{
    public Action<CountedObject> OnChange = a => { };

    [SerializeField] private int _amount;

    public int Amount
    {
        get { return _amount; }
        set
        {
            _amount = value;
            OnChange(this);
        }
    }
}
