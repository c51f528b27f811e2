/*
 * Plain pair of integer x and y coordinates with no behaviour.
 */
using UnityEngine;

public class GangWarUtilPoint {

	public int x;
	public int y;
}
