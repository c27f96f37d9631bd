/// <summary>
/// Values shared between scenes. LevelCount is the level being played, from 1.
/// </summary>
public static class GameConstants
{
	public static int LevelCount = 1;
	/// <summary>
	/// 2 is the mode with collision damage (CarHit).
	/// </summary>
	public static int SelectedMode = 1;

	// PlayerPrefs keys.
	public const string keyForSoundSetting = "SoundSetting";
	public const string keyForLevel = "UnlockedLevel";
}
