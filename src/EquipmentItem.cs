/*
 * An asset naming the prefab that Equipment copies onto a model.
 */
using UnityEngine;

public class EquipmentItem : ScriptableObject
{
    public GameObject prefab;
}
