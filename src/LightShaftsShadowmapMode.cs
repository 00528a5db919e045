/*
 * Two shadowmap modes for light shafts: Dynamic and Static.
 */
using UnityEngine;

public enum LightShaftsShadowmapMode {
	Dynamic,
	Static,
}
