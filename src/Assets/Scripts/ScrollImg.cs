/*
 * Sprite built from the "trees_front" element, then switched to the named image, with a reusable
 * alive flag.
 */
using UnityEngine;

public class ScrollImg : FSprite
{
    public bool isAlive;

    public ScrollImg(string imgName)
        : base("trees_front")
    {
        // Replaces the element set by the base constructor with the requested image.
        this.element = Futile.atlasManager.GetElementWithName(imgName);
        this.reset();
    }

    /// <summary>
    /// Marks the sprite alive again so it can be reused.
    /// </summary>
    public void reset()
    {
        this.isAlive = true;
    }
}
