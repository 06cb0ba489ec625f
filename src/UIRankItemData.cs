/*
 * Plain data for one rank entry: name, icon name and IconNO.
 */
using UnityEngine;

public class UIRankItemData {

	public string Name;
	public string Icon;
	public int IconNO;



}
