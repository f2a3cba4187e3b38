/// <summary>
/// An item whose class is named in the items file.
/// </summary>
[System.Serializable]
public class StandardItemInfo : ItemInfo {
    public string className = "";

    public override string itemClass { get { return className; } }

    public override ItemInfo MakeCopy() {
        StandardItemInfo copy = new StandardItemInfo();
        copy.CopyElements(this);
        return copy;
    }

    protected override void CopyElements(ItemInfo other) {
        base.CopyElements(other);
        className = ((StandardItemInfo)other).className;
    }
}
