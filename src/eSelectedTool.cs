/*
 * Seven tools, Tractor to CornHarvester, usable only inside this assembly.
 */
using UnityEngine;

internal enum eSelectedTool
{
	Tractor,
	MiniTruck,
	Plower,
	Seeder,
	Trailor,
	WheatHarvester,
	CornHarvester
}
