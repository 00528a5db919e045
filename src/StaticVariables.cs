/*
 * Holds game-wide state in static fields that any script can read or write; nothing here sets
 * them, so they start at C# defaults (0, false, null).
 */
using UnityEngine;

public static class StaticVariables
{
    public static int _levelNumber;
    public static int _camNumber;
    public static bool forMobile;
	public static  bool killWithOneBullet;
	public static  int _selectedGunNumber;
	public static  string _unlockedGuns;
	public static  int _unlockedLevels3;
	public static  int _scoreVal;
	public static  int _unlockedLevels1;
	public static  int _unlockedLevels2;

	
	public static bool soundOff;
	public static bool dayMode;
	public static bool tilting;

	public static string ThemeName;
	public static string levelFailDetails;
	
	public static string _dis;
	public static string _wind;
	
}
