/// <summary>
/// Selectable menu pages, with None meaning no page.
/// </summary>
public enum ePAGESELECTED
{
	Menu,
	Settings,	
	Store,	
	Mode,	
	Level,	
	Shop,
	Exit,
	None,
	Rate,
	DailyBonus,
}
