/*
 * Empty class used as the value type of a statistics action.
 */
using UnityEngine;

public class BXStatisticsValue {

}
