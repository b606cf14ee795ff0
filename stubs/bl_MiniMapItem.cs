// Stand-in for the minimap asset's item: HideItem takes the item off the minimap by disabling
// this component; the item's GameObject stays active.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour {
	public void HideItem () {
		enabled = false;
	}
}
