/*
 * Describes a sprite by atlas index, name, width and height, and optional collider width and
 * height. Three constructors fill growing subsets of these fields, and a field a constructor skips
 * keeps its default. The name-only form leaves the atlas index 0, and only the six-argument form
 * sets the collider sizes, which otherwise stay 0.
 */
using UnityEngine;

public class SpriteItemDataScript
{
    public int SpriteAtlasIndex;
    public string SpriteName = string.Empty;
    public int SpriteWidth;
    public int SpriteHeight;
    public float ColliderWidth;
    public float ColliderHeight;

    public SpriteItemDataScript()
    {
    }

    public SpriteItemDataScript(string spriteName, int spriteWidth, int spriteHeight)
    {
        SpriteName = spriteName;
        SpriteWidth = spriteWidth;
        SpriteHeight = spriteHeight;
    }

    public SpriteItemDataScript(int spriteAtlasIndex, string spriteName, int spriteWidth, int spriteHeight)
    {
        SpriteAtlasIndex = spriteAtlasIndex;
        SpriteName = spriteName;
        SpriteWidth = spriteWidth;
        SpriteHeight = spriteHeight;
    }

    public SpriteItemDataScript(int spriteAtlasIndex, string spriteName, int spriteWidth, int spriteHeight, float colliderWidth, float colliderHeight)
    {
        SpriteAtlasIndex = spriteAtlasIndex;
        SpriteName = spriteName;
        SpriteWidth = spriteWidth;
        SpriteHeight = spriteHeight;
        ColliderWidth = colliderWidth;
        ColliderHeight = colliderHeight;
    }

}
