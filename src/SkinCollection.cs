/*
 * Holds the active skin and a serialized new-part skin, which can be set to null.
 */
using UnityEngine;

public class SkinCollection : ScriptableObject
{
    [SerializeField] private Skin _newPart;

    public Skin ActiveSkin { get; set; }

    public Skin GetNewPart()
    {
        return _newPart;
    }

    public void SetNewPart(Skin skin)
    {
        _newPart = skin;
    }
}
