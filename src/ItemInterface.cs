using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The item types of Resources/Items.txt, one a line: type|display name|class|weight|max count|description.
/// </summary>
public static class ItemInterface
{
    private static Dictionary<string, string> s_displayNames;
    private static Dictionary<string, ItemInfo> s_items;

    private static void LoadItems()
    {
        if (s_items != null)
        {
            return;
        }
        s_displayNames = new Dictionary<string, string>();
        s_items = new Dictionary<string, ItemInfo>();
        TextAsset itemsFile = (TextAsset)Resources.Load("Items");
        foreach (string line in itemsFile.text.Split('\n'))
        {
            string[] vals = line.Trim().Split('|');
            if (vals.Length < 6)
            {
                continue;
            }
            StandardItemInfo item = new StandardItemInfo();
            item.type = vals[0];
            item.className = vals[2];
            item.weight = float.Parse(vals[3], CultureInfo.InvariantCulture);
            item.maxCount = int.Parse(vals[4]);
            item.itemDescription = vals[5];
            s_displayNames[vals[0]] = vals[1];
            s_items[vals[0]] = item;
        }
    }

    /// <summary>
    /// An unknown type is shown as it is.
    /// </summary>
    public static string GetDisplayName(string type)
    {
        LoadItems();
        string displayName;
        return s_displayNames.TryGetValue(type, out displayName) ? displayName : type;
    }

    /// <summary>
    /// A copy of the packet's item type set from the packet, or null for an unknown type.
    /// </summary>
    public static ItemInfo CreateItem(ItemPacket packet)
    {
        LoadItems();
        ItemInfo template;
        if (!s_items.TryGetValue(packet.type, out template))
        {
            return null;
        }
        ItemInfo item = template.MakeCopy();
        item.Set(packet.amount, packet.durability, packet.storageType);
        return item;
    }
}
