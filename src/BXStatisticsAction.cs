/*
 * Plain record for one statistics action: time, action id and value.
 */
using UnityEngine;

public class BXStatisticsAction {

	public string time;
	public string actionId;
	public BXStatisticsValue value;
}
