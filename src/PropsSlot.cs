/*
 * Inventory slot that holds one Props and lets the player move it by dragging. A press plays the
 * item's click sound, and a drag makes the item follow the touch. On release a ray is cast against
 * the GUI layer: the slot under the pointer receives the item through its own Drop, and otherwise
 * the item snaps back home. Replace updates the slot's content and keeps GM's slot record and the
 * saved player data in step.
 */
using UnityEngine;

public class PropsSlot : MonoBehaviour
{
    public int index = 0;
    public Props props;
    protected Ray ray;
    protected RaycastHit hit;
    
    /// <summary>
    /// This is a shortcut to the shared PropsCtrl instance.
    /// </summary>
    public PropsCtrl ctrl
    {
        get
        {
            return PropsCtrl.self;
        }
    }

    /// <summary>
    /// 替换道具
    /// </summary>
    public virtual void Replace(Props item, bool isSave = true)
    {


        // A non-null item is reparented under this slot and positioned there. A null item clears
        // the slot, and the old props is still stored at that point, so GM removes the right
        // record.
        if (item != null)
        {
            item.transform.parent = transform;
            item.SetPosition();
			GM.AddPropInSlot(item, index);
        }
        else
        {
			GM.DelPropInSlot(props, index);
        }

        // During a swap both sides call Replace; the first call passes false and the second true,
        // so the data is saved once, after both slots have changed.
        if (isSave)
        {
			GM.SavePlayerData();
        }
        // props is assigned last, because the GM.DelPropInSlot call above needs the previous
        // value.
        props = item;
    }

    protected virtual void OnClick()
    {
        PropsCtrl.self.BtnPropEvent(this);
    }

    /// <summary>
    /// The item follows the touch point, converted to world space at z = -1.
    /// </summary>
    protected virtual void OnDrag(Vector2 delta)
    {
        if (props != null)
        {
            Vector3 vec = UICamera.currentTouch.pos;
            props.transform.position = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(vec.x, vec.y, -1));
            // Raising the sprite depth draws the dragged item above the other slot sprites.
            props.GetComponent<UISprite>().depth = 10;
        }
    }

    protected virtual void OnPress(bool pressed)
    {
        if (props != null)
        {
            if (!pressed)
            {
                // On release, a ray of at most 100 units is cast from the touch point, and only
                // colliders on the GUI layer count.
                ray = UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos);
                if (Physics.Raycast(ray, out hit, 100, LayerMaskCtrl.GUILM))
                {
                    PropsSlot iSlot = hit.collider.GetComponent<PropsSlot>();
                    // Another slot under the pointer receives the item: the call runs Drop on that
                    // slot and passes this slot as the source.
                    if (iSlot != null && iSlot != this)
                    {
                        iSlot.Drop(this);
                        PropsCtrl.self.SetSelectSpr(iSlot);
                    }
                    else
                    {
                        // Releasing over this slot itself, or over nothing, calls Drop with the
                        // same slot, which just snaps the item back.
                        Drop(this);
                        PropsCtrl.self.SetSelectSpr(this);
                    }
                }
                else
                {
                    Drop(this);
                    PropsCtrl.self.SetSelectSpr(this);
                }
            }
            else
            {
				SoundCtrl.self.PlayAudio(AudioClick(props));
            }
        }
    }

    /// <summary>
    /// this is the receiving slot and slot is the one the item was dragged from. The source's props
    /// is assumed non-null; OnPress checks this before calling.
    /// </summary>
    protected virtual void Drop(PropsSlot slot)
    {
        // Dropping on the source slot only restores the item's position.
        if (slot == this)
        {
            props.SetPosition();
            return;
        }
		SoundCtrl.self.PlayAudio(AudioDrop(slot.props));

        // Receiving slot is empty. Items coming from a shop slot are ignored. From any other slot,
        // the item moves here and the source is cleared, and both branches do this in the same
        // way.
        if(props == null)
        {
            if (slot.GetComponent<ShopSlot>() != null)
            {

            }
            else if (slot.GetComponent<EquipSlot>() != null)
            {
                Replace(slot.props, false);
                slot.Replace(null, true);
            }
            else
            {
                Replace(slot.props, false);
                slot.Replace(null, true);
            }

            return;
        }


        // Receiving slot is occupied. An item leaving an equipment slot may only be swapped for an
        // Equip of the same eType. For example, a weapon slot can trade with a weapon but not with
        // armour or goods.
        EquipSlot iEquipSlot = slot.GetComponent<EquipSlot>();
        Equip iEquip = props.GetComponent<Equip>();
        if (iEquipSlot != null)
        {
            // This reads the source slot's item, which is the equipped piece being dragged out.
            Equip iTargetEquip = iEquipSlot.props.GetComponent<Equip>();
            if (iEquip != null && iTargetEquip.eType == iEquip.eType)
            {
              
                Props pro = props;
                Replace(slot.props, false);
                slot.Replace(pro, true);
            }
            else
            {
                // On a type mismatch the dragged item returns to its equipment slot.
                slot.props.SetPosition();
                return;
            }
        }
        else
        {
            // Items from a shop slot are never swapped into an occupied slot.
            if (slot.GetComponent<ShopSlot>())
            {
                return;
            }

            // The receiving slot's prop is held in a local, because Replace overwrites props
            // before the source slot is given that prop.
            Props pro = props;
            Replace(slot.props, false);
            slot.Replace(pro, true);
        }
    }

    /// <summary>
    /// Goods, and props that are neither goods nor equipment, get an empty string; equipment gets a
    /// clip name chosen by its eType.
    /// </summary>
    public virtual string AudioClick(Props p)
    {
        string iStrAudio = string.Empty;
        if(p.GetComponent<Goods>() != null)
        {

        }
        else if (p.GetComponent<Equip>() != null)
        {
            switch (p.GetComponent<Equip>().eType)
            {
                case EquipType.Weapon:
                    iStrAudio = "weapon_click";
                    break;
                case EquipType.Armor:
                    iStrAudio = "armor_click";
                    break;
                case EquipType.Boot:
                    iStrAudio = "boot_click";
                    break;
                case EquipType.Necklace:
                    iStrAudio = "necklace_click";
                    break;
                case EquipType.Bagua:
                    iStrAudio = "bagua_click";
                    break;
                case EquipType.ANch:
                    iStrAudio = "aNch_click";
                    break;
                default:
                    break;
            }
        }

        return iStrAudio;
    }

    /// <summary>
    /// Same mapping as AudioClick, but with the drop clip names.
    /// </summary>
    public virtual string AudioDrop(Props p)
    {
        string iStrAudio = string.Empty;
        if (p.GetComponent<Goods>() != null)
        {

        }
        else if (p.GetComponent<Equip>() != null)
        {
            switch (p.GetComponent<Equip>().eType)
            {
                case EquipType.Weapon:
                    iStrAudio = "weapon_drop";
                    break;
                case EquipType.Armor:
                    iStrAudio = "armor_drop";
                    break;
                case EquipType.Boot:
                    iStrAudio = "boot_drop";
                    break;
                case EquipType.Necklace:
                    iStrAudio = "necklace_drop";
                    break;
                case EquipType.Bagua:
                    iStrAudio = "bagua_drop";
                    break;
                case EquipType.ANch:
                    iStrAudio = "aNch_drop";
                    break;
                default:
                    break;
            }
        }

        return iStrAudio;
    }
}
