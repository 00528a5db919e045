/// <summary>
/// Gives each dialog outcome a fixed integer, from YES 0 to CLOSED 5.
/// </summary>
public enum MNDialogResult : int
{
	YES         = 0,
	NO 			= 1,
	RATED       = 2,
	REMIND      = 3, 
	DECLINED    = 4,
	CLOSED 		= 5
}
