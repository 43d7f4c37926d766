/*
 * Displays one item in the menu bar. Init stores its references, resets Size to 1 and sets the
 * icon. Refresh writes Size into the text, and Init does not call it.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class ItemUI : MonoBehaviour
{
    public int Size = 1;

    public Text nbText;

    Item item;
    CatModel rabbitModel;
    MenuBar actionBar;

    public Image imageIcon;
    public Image imageCircle;
    public Material material;

    public void Init(MenuBar actionBar, CatModel rabbitModel, Item item)
    {
        this.actionBar = actionBar;
        this.rabbitModel = rabbitModel;
        this.item = item;

        this.Size = 1;
        this.imageIcon.sprite = item.GetSprite();

        // material shader
        this.material = item.Get2DMaterial();
        // When the item supplies no material, the icon keeps whatever material it already had.
        if (this.material != null)
        {
            this.imageIcon.material = this.material;
        }
    }

    public void Refresh()
    {
        this.nbText.text = this.Size.ToString();
    }
    
    public Item GetItem()
    {
        return item;
    }
}
