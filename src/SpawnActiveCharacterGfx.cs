/*
 * Spawns the UI model of the active skin in Awake and equips the configured items on it. In
 * placeholder mode the model takes the placeholder's parent, scale, position and name, and the
 * placeholder is destroyed. Otherwise the model is parented under this object at _scale.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnActiveCharacterGfx : MonoBehaviour
{
    [SerializeField] private SkinCollection _collection;
    [SerializeField] private Vector3 _scale;
    [SerializeField] private List<EquipmentItem> _equipmentItems;

    public bool isPlaceholder;

    private void Awake()
    {
        SpawnCharacter();
    }

    private void SpawnCharacter()
    {
        // The active skin is expected to be an OddmanSkin, because the `as` cast yields null
        // otherwise.
        var skin = _collection.ActiveSkin as OddmanSkin;

        var character = Instantiate(skin.characterAnimatedForUI);

        var equipment = character.GetComponent<Equipment>();

        foreach (EquipmentItem item in _equipmentItems)
        {
            equipment.Equip(item);
        }

        if (isPlaceholder)
        {
            // Passing false keeps local values, so the copied scale and position apply in the
            // parent's space.
            character.transform.SetParent(transform.parent, false);

            character.transform.localScale = transform.localScale;
            character.transform.localPosition = transform.localPosition;
            character.name = transform.name;
            Destroy(gameObject);
        }
        else
        {
            character.transform.SetParent(transform, false);
            character.transform.localScale = _scale;
        }
    }
}
