/*
 * Holds a user id, a channel id and a list of statistics actions.
 */
using UnityEngine;
using System.Collections.Generic;

public class BXStatisticsBase {

	public string uid;
	public string channelId;
	public List<BXStatisticsAction> action = new List<BXStatisticsAction>();

	public void AddAction(BXStatisticsAction action){
		// The action class has no Equals override, so this compares references: the same object is
		// skipped, but an equal copy is still added.
		if(this.action.Contains(action))
			return;
		this.action.Add(action);
	}
}
