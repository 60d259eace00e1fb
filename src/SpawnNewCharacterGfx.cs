/*
 * Spawns the UI model of the newly obtained skin under this object at _scale. When GetNewPart
 * gives nothing usable as an OddmanSkin, it falls back to the active skin and logs a warning.
 */
using UnityEngine;

public class SpawnNewCharacterGfx : MonoBehaviour
{
    [SerializeField] private SkinCollection _collection;
    [SerializeField] private Vector3 _scale;

    private void Awake()
    {
        var skin = _collection.GetNewPart() as OddmanSkin;
        if (skin == null)
        {
            skin = _collection.ActiveSkin as OddmanSkin;
            Debug.LogWarning("There was no new part picked the active one for test purpose");
        }

        var character = Instantiate(skin.characterAnimatedForUI);

        character.transform.SetParent(transform, false);
        character.transform.localScale = _scale;
    }
}
