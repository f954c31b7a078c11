/*
 * Process-wide mutable game state kept in static fields. MTSInApps updates _scoreVal, the unlocked
 * levels and _unlockedGuns here, alongside their PlayerPrefs copies.
 */
using UnityEngine;

public static class StaticVariables
{
	public static float _suspectLevels=0;
	public static int _levelNumber;
	public static int _levelNumber1;
	public static int _levelNumber2;
	public static bool forMobile;
	public static float _sliderValue;
	public static int _selectedGunNumber;
	public static string _unlockedGuns;
	public static int _unlockedLevels;
	public static int _scoreVal;
	public static int _unlockedLevels1;
	public static int _unlockedLevels2;
	public static bool soundOff;
	public static string ThemeName;
	public static string levelFailDetails;

	public static float _playerHealth;
}
