/*
 * Shop slot that acts as a sell target. Dropping an item from a non-shop slot plays a sell sound,
 * destroys the item through Replace, reports the sale to GM with the source index, and clears and
 * saves the source slot. Shop items cannot be dragged out, and pressing one only plays its click
 * sound.
 */
using UnityEngine;

public class ShopSlot : PropsSlot
{
    public override void Replace(Props item, bool isSave = true)
    {
        Destroy(item.gameObject);
    }

    protected override void OnPress(bool pressed)
    {
        if(props != null && pressed)
        {
			SoundCtrl.self.PlayAudio(AudioClick(props));
        }
    }

    protected override void OnDrag(Vector2 delta)
    {
        return;
    }

    protected override void Drop(PropsSlot slot)
    {
        if (slot.GetComponent<ShopSlot>() == null)
        {
            SoundCtrl.self.PlayAudio("shop_drop");
            Replace(slot.props, true);
			GM.SellProp(slot.props, slot.index);
            slot.Replace(null, true);
        }
    }

    public virtual void DesToryProp()
    {
        if (props != null)
        {
            Destroy(props.gameObject);
        }
    }
}
