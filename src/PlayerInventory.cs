using System.Collections.Generic;
using UnityEngine;

public class PlayerInventory : MonoBehaviour
{
    public static PlayerInventory Me;

    public List<ItemPacket> items;

    void Awake()
    {
        Me = this;
    }

    /// <summary>
    /// True when the items hold every requirement's amount of its type; else shows failMessage.
    /// No requirements are always met. Nothing is taken from the inventory here.
    /// </summary>
    public bool HasBuildRequirement(ItemPair[] requirements, bool removeResources, string failMessage)
    {
        if (requirements != null)
        {
            foreach (ItemPair requirement in requirements)
            {
                int held = 0;
                foreach (ItemPacket item in items)
                {
                    if (item.type == requirement.type)
                    {
                        held += item.amount;
                    }
                }
                if (held < requirement.amount)
                {
                    PlayerGUI.Me.SpawnCenterMessage(failMessage, string.Empty);
                    return false;
                }
            }
        }
        return true;
    }
}
