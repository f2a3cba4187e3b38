/*
 * Fills a world-space canvas's title and description from an item's display name and tooltip text,
 * skipping any unassigned field.
 */
using UnityEngine;
using UnityEngine.UI; 

public class PickupCanvas : WorldSpaceUI {
    public Text title;
    public Text description;

    public void SetInfo(ItemInfo info) {
        if(title != null) {
            title.text = info.displayName;
        }
        if(description != null) {
            description.text = info.description;
        }
    }
}
