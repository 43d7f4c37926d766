using UnityEngine;

/// <summary>
/// An entry of the item list; the 2D material may be null.
/// </summary>
[System.Serializable]
public class Item
{
    public Sprite sprite;
    public Material material2D;

    public Sprite GetSprite()
    {
        return this.sprite;
    }

    public Material Get2DMaterial()
    {
        return this.material2D;
    }
}
