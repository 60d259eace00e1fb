/*
 * Equip puts a copy of the item's prefab under this object and keeps the copy's local values.
 */
using UnityEngine;

public class Equipment : MonoBehaviour
{
    public void Equip(EquipmentItem item)
    {
        Instantiate(item.prefab).transform.SetParent(transform, false);
    }
}
