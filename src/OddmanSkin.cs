/*
 * Skin asset holding a character's prefabs, colours, thumbnail, unlock level and product, plus
 * helpers that derive colours from the base colour.
 */
using UnityEngine;

[CreateAssetMenu(
    fileName = "Skin",
    menuName = "Skins/Skin")]
public class OddmanSkin : Skin
{
    public Player playerPrefab;
    public Color color;
    public Color levelSelectorBackgroundColor;
    public Sprite thumb;
    public int neededXPLevel;
    public ProductSkin product;
    public GameObject characterAnimatedForUI;

    public Color GetContrastColor()
    {
        // Returns the base colour moved 30% of the way toward white.
        return Color.Lerp(color, Color.white, 0.3f);
    }

    public Color GetColorMixedWithAlpha(float alpha)
    {
        Color transparent = color;
        // Lerps alpha from the colour's own value toward 0. A value of 1 gives full transparency
        // and 0 the original; with an opaque colour, 0.8 gives alpha 0.2.
        transparent.a = 0f;

        return Color.Lerp(color, transparent, alpha);
    }
}
