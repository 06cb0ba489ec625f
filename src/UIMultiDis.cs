/*
 * Shows icons picked by id from prayConstArray, packed in the order they were added. The i-th
 * shown icon is moved to posConstArray[i]. prayIDArray and prayIconArray are kept in parallel, so
 * an id and its sprite share the same index.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMultiDis : MonoBehaviour {
	public Transform[] posConstArray;
	public UISprite[] prayConstArray;

	private List<int> prayIDArray = new List<int>();
	private List<UISprite> prayIconArray = new List<UISprite>();

	public void AddPrayIcon(int ItemID){
		Debug.Log("ItemID = "+ItemID);
		// Duplicate ids are ignored.
		if(prayIDArray.Contains(ItemID)){
			return;
		}
		prayIDArray.Add(ItemID);
		// The id doubles as the index into prayConstArray, so it must be within that array's
		// bounds.
		prayIconArray.Add (prayConstArray [ItemID]);
		UpdataIcon ();
	}

	public void RemovePrayIcon(int ItemID){
		if (prayIDArray.Contains (ItemID)) {
			// Unity's null check skips a destroyed sprite, and its id then stays listed.
			if (prayConstArray [ItemID]) {
				prayConstArray [ItemID].gameObject.SetActive (false);
				prayIDArray.Remove (ItemID);
				prayIconArray.Remove (prayConstArray [ItemID]);
				// Later icons shift down one slot and are moved into the gap.
				UpdataIcon ();
			}
		}
	}

	private void UpdataIcon(){
		for (int i = 0; i < prayIDArray.Count; i++) {
			// Stops at the first missing sprite, leaving the icons after it unplaced.
			if(prayIconArray[i]== null){
				return ;
			}
			prayIconArray[i].gameObject.SetActive(true);
			// posConstArray needs at least as many slots as there are shown icons.
			prayIconArray[i].transform.position = posConstArray[i].position;
		}
	}


}
