/*
 * An asset type with no fields or methods.
 */
using UnityEngine;

public class ProductSkin : ScriptableObject
{
}
