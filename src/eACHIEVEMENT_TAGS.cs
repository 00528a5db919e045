/// <summary>
/// Achievement tags for first-level completion, unlocks, animal purchases, crop and wood sales, and
/// fuel.
/// </summary>
public enum eACHIEVEMENT_TAGS
{
	Com_1st_Levels,
	Unlock_5Levels,
	Unlock_AllLevels,
	Unlock_Vehicles,
	Unlock_Plowers,
	Unlock_Seeders,
	Unlock_Trailers,
	Unlock_WheatHarvesters,
	Unlock_CornHarvesters,
	Buy_Cows,
	Buy_Hens,
	Sell_Wood,
	Sell_Corn,
	Sell_Wheat,
	fuel
}
