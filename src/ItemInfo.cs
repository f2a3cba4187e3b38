/*
 * Serializable base for inventory items that holds shared data such as type, icon, weight and
 * stack count, and builds a rich-text tooltip from it. The description property joins the class,
 * count, weight and subclass-specific sections, each wrapped in colour tags by the static
 * Description helpers. Subclasses supply itemClass and MakeCopy, and can override CopyElements,
 * Set, the use actions and the weight or amount accessors.
 */
using UnityEngine;

[System.Serializable]
public abstract class ItemInfo {
    public string type = "";
    public string specialDisplayName = "";
    [TextArea]
    public string itemDescription = "";
    public abstract string itemClass { get; }
    public bool isPermanent;
    public bool persistant;
    public Sprite icon;
    public float weight;
    // Crafting
    public float craftingDifficulty = 0.3f;
    // Logistics
    public int maxCount;
    public int count;

    public abstract ItemInfo MakeCopy();

    public static string DescriptionName(string title) {
        return "<color=cyan>" + title + "</color>";
    }
    public static string DescriptionTitle(string title) {
        return "<color=silver>" + title + "</color>";
    }
    public static string DescriptionInfo(string info) {
        return "<color=white>" + info + "</color>";
    }
    public static string DescriptionSpecial(string special) {
        return "<color=lime>" + special + "</color>";
    }

    public virtual string displayName { get { return iconName; } }
    /// <summary>
    /// Falls back to the name ItemInterface gives for type whenever specialDisplayName is null or
    /// empty.
    /// </summary>
    public string iconName { get { return string.IsNullOrEmpty(specialDisplayName) ? ItemInterface.GetDisplayName(type) : specialDisplayName;} }
    public virtual string description {
        get {
            // Each section starts with its own newline, so the text reads Class, then Amount such
            // as 3/10, then Weight, then any subclass text, then a blank line and the free
            // description.
            return classDescription +
                    countDescription +
                    weightDescription +
                    uniqueDescription + "\n\n" +
                    DescriptionInfo(itemDescription);
        }
    }
    public string classDescription {
        get { return DescriptionTitle("Class: ") + DescriptionInfo(itemClass); }
    }

    public string countDescription {
        get { return "\n" + DescriptionTitle("Amount: ") + DescriptionInfo(count + "/" + maxCount); }
    }

    protected virtual string weightDescription {
        // For weight 2 and count 3 this gives "Weight: 2 kgs" and then "Total Weight: 6 kgs"; with
        // a count of 1 or 0 only the first line appears.
        get {
            // Only show total weight if count is greater than 1
            return "\n" + DescriptionTitle("Weight: ") + DescriptionInfo(weight.ToString()) + DescriptionSpecial(" kgs") +
                (count > 1 ? 
                   "\n" + DescriptionTitle("Total Weight: ") + DescriptionInfo(totalWeight.ToString()) + DescriptionSpecial(" kgs")
                    : string.Empty);
        }
    }

    public virtual string uniqueDescription { get { return string.Empty; } }
    public virtual float totalWeight { get { return weight * count; } } 
    public virtual int amount { get { return count; } set { count = value; } }
    public virtual int maxAmount { get { return maxCount; } }
    /// <summary>
    /// Becomes false once count reaches maxCount; with a maxCount of 0 the item never has room.
    /// </summary>
    public bool hasRoom { get { return count < maxCount; } }

    public virtual bool hasPrimaryUseAction { get { return false; } }
    public virtual string primaryUseAction { get { return string.Empty; } }
    public virtual bool hasSecondaryUseAction { get { return false; } }
    public virtual string secondaryUseAction { get { return string.Empty; } }
    public virtual void Set(int amount, float durability, string storageType) {
        // Only the upper bound is clamped, so a negative amount passes through; the base class
        // ignores durability and storageType.
        count = Mathf.Min(amount, maxCount);
    }

    /// <summary>
    /// Copies every base field, so a subclass override needs to call this for the shared fields to
    /// carry over.
    /// </summary>
    protected virtual void CopyElements(ItemInfo other) {
        type = other.type;
        specialDisplayName = other.specialDisplayName;
        itemDescription = other.itemDescription;
        isPermanent = other.isPermanent;
        persistant = other.persistant;
        icon = other.icon;
        weight = other.weight;
        craftingDifficulty = other.craftingDifficulty;
        
        maxCount = other.maxCount;
        count = other.count;
    }

    /// <summary>
    /// Base items have no use actions, which matches hasPrimaryUseAction and hasSecondaryUseAction
    /// returning false.
    /// </summary>
    public virtual bool PrimaryUse() { return false; }
	public virtual bool SecondaryUse() { return false; }
}
