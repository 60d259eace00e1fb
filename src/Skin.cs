/*
 * An asset type with no members; SkinCollection holds instances of it.
 */
using UnityEngine;

public class Skin : ScriptableObject
{
}
