/*
 * Two camera modes: FreeHand and Static.
 */
using UnityEngine;

public enum eCAMERA_MODE
{
	FreeHand,
	Static,
}
