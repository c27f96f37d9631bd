/*
 * Plays the example's scenes through Program.Run's commands and checks the resulting objects,
 * saved prefs and printed output. The constructor redirects the console to two string writers,
 * resets the engine, prefs and static game values, and registers the scenes, so each test starts
 * alike; Dispose puts the console back. Play loads a scene and runs commands, and Run returns only
 * what its own commands printed, split into lines. Errors that scripts print go to the log writer,
 * which is never cleared, so checks on it cover the whole test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine and the game keep static state, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test loads one of the example's scenes and plays the example's commands.
/// </summary>
public class GameTests : IDisposable {

	/// <summary>
	/// Command output lands here, and errors printed by the engine and by Debug.Log land in log.
	/// </summary>
	StringWriter output = new StringWriter ();
	StringWriter log = new StringWriter ();
	/// <summary>
	/// These are the real console writers, which Dispose puts back.
	/// </summary>
	TextWriter standardOutput = Console.Out;
	TextWriter standardError = Console.Error;

	public GameTests () {
		Console.SetOut (output);
		Console.SetError (log);
		// Reset destroys even objects kept by DontDestroyOnLoad, so a cached GameManager then
		// equals null and is rebuilt. DeleteAll empties the prefs and writes the file at once.
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		AdNetwork.hideAdmob ();
		GameConstants.LevelCount = 1;
		GameConstants.SelectedMode = 1;
		Score.yourScore = 0;
		// Register only fills dictionaries, so calling it again for each test overwrites the same
		// entries.
		Scenes.Register ();
	}

	public void Dispose () {
		Console.SetOut (standardOutput);
		Console.SetError (standardError);
	}

	string[] Play (int scene, params string[] commands) {
		Engine.Load (scene);
		return Run (commands);
	}

	// What the commands printed, a line each.
	string[] Run (params string[] commands) {
		// Clearing first drops whatever the scene load printed, leaving only the commands' own
		// output.
		output.GetStringBuilder ().Clear ();
		foreach (string command in commands) {
			Program.Run (command);
		}
		return output.ToString ().Split ('\n');
	}

	static GameObject Find (string name) {
		// Returns null when no object has the name, and Get and Active then throw, which fails the
		// test.
		return Engine.objects.Find (go => go.name == name);
	}

	static T Get<T> (string name) where T : Component {
		return Find (name).GetComponent<T> ();
	}

	static bool Active (string name) {
		return Find (name).activeSelf;
	}

	[Fact]
	public void StartShowsTheMenuRestoresTimeAndStartsAds () {
		// Time starts frozen, and after one frame it must be back to 1.
		Time.timeScale = 0;
		string[] seen = Play (0, "frames 1");
		Assert.True (Active ("MainMenu"));
		Assert.Equal (1f, Time.timeScale);
		Assert.Contains ("splash", seen);
		Assert.Contains ("banner shown", seen);
		// This is called directly, so its line is looked for in the whole captured output rather
		// than in seen.
		AdNetwork.showAdMobInterstitial ();
		Assert.Contains ("interstitial shown", output.ToString ());
	}

	[Fact]
	public void MainMenuEscapeQuitAndPlay () {
		// Escape is down for one frame, which opens the exit dialog.
		Play (0, "frames 1", "key Escape");
		Assert.True (Active ("ExitDialog"));
		Assert.Contains ("quit", Run ("send MainMenu Quit"));
		// Quitting sets Engine.quit. Clearing it lets later commands run frames again, since
		// Frames stops once quit is set.
		Engine.quit = false;
		Assert.Contains ("quit", Run ("send MainMenu ExitGame"));
		Engine.quit = false;
		Run ("send MainMenu PlayButtonAction");
		Assert.NotNull (Find ("LevelSelection"));
	}

	[Fact]
	public void UIButtonsShowPanelsOpenLinksAndLoadScenes () {
		Play (0, "send MainMenu setObjectActive ExitDialog");
		Assert.True (Active ("ExitDialog"));
		Run ("send MainMenu setActiveObjectFalse ExitDialog");
		Assert.False (Active ("ExitDialog"));
		string[] seen = Run ("send MainMenu RateUs", "send MainMenu MoreApps", "send MainMenu GooglePlus",
			"send MainMenu FaceBook", "send MainMenu Twitter", "send MainMenu OpenUrl http://localhost/page");
		Assert.Contains ("open " + AdNetwork.APP_STORE_URL, seen);
		Assert.Contains ("open " + AdNetwork.MORE_APPS_URL, seen);
		Assert.Contains ("open http://localhost/page", seen);
		// Six link buttons give one open line each.
		Assert.Equal (6, seen.Count (line => line.StartsWith ("open ")));
		// The 2 goes as an int scene index and LevelSelection as a scene name. The zero-second
		// frame of send performs the load.
		Run ("send MainMenu loadLevel 2");
		Assert.NotNull (Find ("Bus"));
		Run ("send UI loadLevel LevelSelection");
		Assert.NotNull (Find ("LevelSelection"));
	}

	[Fact]
	public void SoundToggleIsSavedAndReadBackOnTheNextStart () {
		Play (0, "send SoundButton ToggleSound");
		Assert.Equal (0, PlayerPrefs.GetInt (GameConstants.keyForSoundSetting));
		Assert.Equal (Color.black, Get<Image> ("SoundButton").color);
		Assert.False (Get<AudioSource> ("SoundButton").enabled);
		// Reset leaves PlayerPrefs alone, so the second start sees the 0 saved by the first toggle
		// and turns it back to 1.
		Engine.Reset ();
		Play (0, "send SoundButton ToggleSound");
		Assert.Equal (1, PlayerPrefs.GetInt (GameConstants.keyForSoundSetting));
		Assert.Equal (Color.white, Get<Image> ("SoundButton").color);
		Assert.True (Get<AudioSource> ("SoundButton").enabled);
	}

	[Fact]
	public void LevelSelectionShowsLevelOneUnlockedAndLocksTheNext () {
		// No frames run, so what is shown comes from the scene load itself.
		Play (1);
		Assert.Equal ("Level1", Get<Image> ("LevelImage").sprite.name);
		Assert.Equal ("LevelText1", Get<Image> ("LevelTextImage").sprite.name);
		Assert.False (Active ("LockedImage"));
		Assert.True (Active ("TapToStart"));
		Assert.Equal ("Reach to the destination", Get<Text> ("ObjectiveText").text);
		Run ("send LevelSelection NextLevel");
		Assert.Equal (2, GameConstants.LevelCount);
		Assert.True (Active ("LockedImage"));
		Assert.True (Active ("LockedTextImage"));
		Assert.False (Active ("TapToStart"));
		Assert.False (Active ("ObjectiveText"));
		// With its text gone, the next commands must not throw; a script's exception would show up
		// in log.
		Get<LevelSelection> ("LevelSelection").objectiveText = null;
		Run ("send LevelSelection PreviousLevel", "send LevelSelection PlayGame");
		Assert.DoesNotContain ("NullReferenceException", log.ToString ());
		Assert.Equal (1, GameConstants.LevelCount);
		Assert.NotNull (Find ("Bus"));
	}

	[Fact]
	public void LevelChoiceStaysWithinOneToTenAndUnlocksUpToTheSavedLevel () {
		// Levels 1 to 5 are unlocked.
		PlayerPrefs.SetInt (GameConstants.keyForLevel, 5);
		Play (1, "send LevelSelection PreviousLevel");
		Assert.Equal (1, GameConstants.LevelCount);
		// Twelve presses from level 1 stop at 10.
		for (int i = 0; i < 12; i++) {
			Run ("send LevelSelection NextLevel");
		}
		Assert.Equal (10, GameConstants.LevelCount);
		Assert.Equal ("Level10", Get<Image> ("LevelImage").sprite.name);
		Assert.True (Active ("LockedImage"));
		// Five steps back from 10 reach 5, the highest unlocked level, so it is open again.
		Run ("send LevelSelection PreviousLevel", "send LevelSelection PreviousLevel", "send LevelSelection PreviousLevel",
			"send LevelSelection PreviousLevel", "send LevelSelection PreviousLevel");
		Assert.Equal (5, GameConstants.LevelCount);
		Assert.False (Active ("LockedImage"));
		Assert.True (Active ("TapToStart"));
	}

	[Fact]
	public void BusStartsAtTheChosenLevelsPoint () {
		PlayerPrefs.SetInt (GameConstants.keyForLevel, 3);
		// Level 3 is unlocked, and two presses from 1 choose it. After its first frame the bus
		// stands on P3 at (300, 0, 30).
		Play (1, "send LevelSelection NextLevel", "send LevelSelection NextLevel", "send LevelSelection PlayGame", "frames 1");
		Assert.Equal (Find ("P3").transform.position, Find ("Bus").transform.position);
	}

	[Fact]
	public void CountdownShowsTimeAndFailsTheLevelAtZero () {
		Play (2, "frames 1");
		// One 0.1 s frame from 120 s leaves 119.9 s, shown as 1:59:9, with the bar scaled to
		// 119.9/120.
		Assert.Equal ("1:59:9", Get<Text> ("LevelTime").text);
		Assert.Equal (119.9f / 120, Find ("TimeBar").transform.localScale.x, 3);
		Assert.Equal (120, PlayerPrefs.GetInt ("Time"));
		// Nine more frames leave 119.0 s.
		Run ("frames 9");
		Assert.Equal ("1:59:0", Get<Text> ("LevelTime").text);
		// 1189 frames leave 0.1 s, so nothing fails yet; two more frames cross zero.
		Run ("wait 118.9");
		Assert.False (Active ("FailPopUp"));
		Run ("wait 0.2");
		Assert.True (Active ("FailPopUp"));
		// The level fails once: a revive is not undone on the next frame.
		Run ("send FailPopUp ShowRewardedVideo", "frames 1");
		Assert.False (Active ("FailPopUp"));
	}

	[Fact]
	public void LevelBeyondTheTableKeepsItsOwnTime () {
		// Level 12 is past the levels the timer knows, so the value set before the first frame is
		// the one saved.
		GameConstants.LevelCount = 12;
		Play (2);
		Get<LevelTime> ("LevelTime").levelTime = 90;
		Run ("frames 1");
		Assert.Equal (90, PlayerPrefs.GetInt ("Time"));
	}

	[Fact]
	public void PauseStopsTimeAndResumeUndoesIt () {
		// While paused, timeScale is 0, so five frames pass no time and the clock still reads
		// 1:59:9.
		Play (2, "frames 1", "send PauseButton PauseButtonAction", "frames 5");
		Assert.True (Active ("PauseDialog"));
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Get<GamePlayManager> ("GamePlayManager").gameIsPaued);
		Assert.Equal ("1:59:9", Get<Text> ("LevelTime").text);
		Run ("send PauseButton PauseButtonAction");
		Assert.False (Active ("PauseDialog"));
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Get<GamePlayManager> ("GamePlayManager").gameIsPaued);
		// Pausing twice and resuming once must still leave the game running and the dialog closed.
		Run ("send PauseButton PauseGame", "send PauseButton PauseGame", "send PauseButton ResumeGame");
		Assert.False (Active ("PauseDialog"));
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void OneVehicleIsOnAndTheMinimapFollowsIt () {
		Play (2, "frames 1");
		Assert.False (Active ("BusControls"));
		Assert.False (Get<RCCCarControllerV2> ("Bus").canControl);
		Run ("send VehicleManager ActivateVehicle Truck");
		Assert.True (Active ("TruckControls"));
		Assert.True (Get<VehicleControl> ("Truck").activeControl);
		Assert.Same (Find ("Truck"), Get<bl_MiniMap> ("MiniMap").m_Target);
		Assert.Same (Find ("Truck").transform, Get<bl_MMCompass> ("Compass").Target);
		Run ("send VehicleManager ActivateVehicle Bus");
		Assert.True (Active ("BusControls"));
		Assert.True (Active ("BusCameras"));
		Assert.True (Active ("Driver"));
		Assert.True (Get<RCCCarControllerV2> ("Bus").canControl);
		Assert.False (Active ("TruckControls"));
		Assert.False (Get<VehicleControl> ("Truck").activeControl);
		Assert.Same (Find ("Bus"), Get<bl_MiniMap> ("MiniMap").m_Target);
	}

	[Fact]
	public void VehicleOutsideTheListIsNotActivated () {
		Play (2, "frames 1");
		// This object is made after the scene build, so its Awake runs at once, but it is not one
		// of the manager's two vehicles.
		new GameObject ("Car").AddComponent<Vehicle> ();
		Run ("send VehicleManager ActivateVehicle Car");
		Assert.Null (Get<bl_MiniMap> ("MiniMap").m_Target);
		Assert.False (Active ("BusControls"));
	}

	[Fact]
	public void ControlsCycleTiltWheelButtons () {
		Play (2, "frames 1");
		RCCCarControllerV2 car = Get<RCCCarControllerV2> ("Bus");
		Assert.True (car.useAccelerometerForSteer);
		// Each press moves to the next of three modes: tilt, wheel, buttons, then tilt again.
		Run ("send Bus ChangeControl");
		Assert.True (car.steeringWheelControl);
		Assert.False (car.useAccelerometerForSteer);
		Run ("send Bus ChangeControl");
		Assert.False (car.steeringWheelControl || car.useAccelerometerForSteer);
		Run ("send Bus ChangeControl");
		Assert.True (car.useAccelerometerForSteer);
	}

	[Fact]
	public void HitInDamageModeCostsHealthAndFailsAtNone () {
		Play (2, "frames 1", "send VehicleManager ActivateVehicle Bus", "mode 2");
		// A wall hit at speed 12 costs 6 health and vibrates.
		Assert.Contains ("vibrate", Run ("hit Bus Wall 12"));
		Assert.Equal (94f, Get<Health> ("Bus").health);
		// The damage text is still up after four 0.1 s frames and gone after the fifth, with the
		// bar at 94/100.
		Run ("frames 4");
		Assert.True (Active ("DamageText"));
		Assert.Equal (0.94f, Get<Image> ("HealthBar").fillAmount, 3);
		Run ("frames 1");
		Assert.False (Active ("DamageText"));
		Assert.False (Active ("FailPopUp"));
		// A hit at 200 costs more than the 94 left, so health stops at 0 and the level fails.
		Run ("hit Bus Wall 200");
		Assert.True (Active ("FailPopUp"));
	}

	[Fact]
	public void GroundSlowHitsAndOtherModesCostNoHealth () {
		// Road hits, a slow wall hit at speed 5 and any hit outside mode 2 all leave health at
		// 100.
		Play (2, "frames 1", "mode 2", "hit Bus Road 50", "hit Bus Wall 5", "mode 1", "hit Bus Wall 50");
		Assert.Equal (100f, Get<Health> ("Bus").health);
		Assert.False (Active ("DamageText"));
	}

	[Fact]
	public void RingScoresSavesTheHighScoreAndComesBack () {
		// Passing ring 1 hides it and scores 1, which is also saved as the high score.
		Play (2, "frames 1", "pass Bus Ring1");
		Assert.False (Active ("Ring1"));
		Assert.Equal ("1", Get<Text> ("ScoreText").text);
		Assert.Equal ("1", Get<Text> ("HighScoreText").text);
		Assert.Equal (1, PlayerPrefs.GetInt ("HighScore"));
		// The ring stays hidden for 149 frames and is back on the 150th, 15 s after the pass.
		Run ("wait 14.9");
		Assert.False (Active ("Ring1"));
		Run ("frames 1");
		Assert.True (Active ("Ring1"));
	}

	[Fact]
	public void ParkingFiveSecondsOpensTheSuccessPanelAndLeavingResets () {
		// Ten frames on the spot show the parking bar, already shrunk below full width.
		Play (2, "frames 1", "ground Parking", "frames 10");
		Assert.True (Active ("ParkingBar"));
		Assert.True (Find ("ParkingBar").transform.localScale.x < 1);
		// Leaving hides the bar and puts the timer back to 5 s.
		Run ("ground none", "frames 1");
		Assert.False (Active ("ParkingBar"));
		Assert.Equal (5f, Get<WheelHitCheck> ("Bus").timer);
		// Back on the spot just as a check from the first stay ends: that check no longer counts.
		Run ("wait 3.9", "ground Parking", "wait 5");
		Assert.False (Active ("SuccessPanel"));
		// The panel opens one frame after the 50 frames of wait 5, once the second stay passes 5
		// s.
		Run ("frames 1");
		Assert.True (Active ("SuccessPanel"));
	}

	[Fact]
	public void FailScreenShowsBannerRestartsAndGoesBack () {
		string[] seen = Play (2, "frames 1", "mode 2", "hit Bus Wall 250");
		Assert.True (Active ("FailPopUp"));
		Assert.True (Get<GamePlayManager> ("GamePlayManager").gameIsPaued);
		Assert.Contains ("banner shown", seen);
		// Restart closes the popup and refills health. The frame that follows lets play resume
		// before the next crash.
		Run ("send FailPopUp restartAction");
		Assert.False (Active ("FailPopUp"));
		Assert.Equal (100f, Get<Health> ("Bus").health);
		Run ("frames 1", "hit Bus Wall 250", "send FailPopUp backAction");
		Assert.NotNull (Find ("LevelSelection"));
	}

	[Fact]
	public void SuccessShowsAdsAdvancesTheLevelAndGoesBack () {
		// 51 frames of 0.1 s pass the five seconds of parking.
		string[] seen = Play (2, "frames 1", "ground Parking", "wait 5.1");
		Assert.Contains ("ad shown", seen);
		Assert.Contains ("banner shown", seen);
		Run ("send SuccessPanel nextLevel");
		// The win on level 1 unlocks and selects level 2.
		Assert.Equal (2, PlayerPrefs.GetInt (GameConstants.keyForLevel));
		Assert.Equal (2, GameConstants.LevelCount);
		Run ("send SuccessPanel backAction");
		Assert.NotNull (Find ("MainMenu"));
	}

	[Fact]
	public void NextLevelAfterTenWrapsToOne () {
		PlayerPrefs.SetInt (GameConstants.keyForLevel, 10);
		GameConstants.LevelCount = 10;
		Play (2);
		// This is called with null rather than through send. From the last level, the unlocked
		// level goes back to 1 while the selected level stays 10.
		Get<successScript> ("SuccessPanel").nextLevel (null);
		Assert.Equal (1, PlayerPrefs.GetInt (GameConstants.keyForLevel));
		Assert.Equal (10, GameConstants.LevelCount);
	}

	[Fact]
	public void FinishedRewardedVideoRevives () {
		Play (2, "frames 1", "mode 2", "hit Bus Wall 250");
		// Advertisement.Show here reports every video as finished at once, so the reward arrives
		// within this one command.
		string[] seen = Run ("send FailPopUp ShowRewardedVideo");
		Assert.False (Active ("FailPopUp"));
		Assert.False (Get<GamePlayManager> ("GamePlayManager").gameIsPaued);
		Assert.Equal (100f, Get<Health> ("Bus").health);
		Assert.Contains ("banner hidden", seen);
	}

	[Fact]
	public void UnknownMethodSentToAnObjectIsReported () {
		Play (0, "send MainMenu NoSuchButton");
		// A send that nothing handles is reported on the error stream, which log captures.
		Assert.Contains ("SendMessage NoSuchButton has no receiver!", log.ToString ());
	}
}
