/*
 * Loader values: None, or Hen, Cow, Pig or Wood.
 */
using UnityEngine;

public enum eLOADER
{
	None,
	Hen,
	Cow,
	Pig,
	Wood
}
