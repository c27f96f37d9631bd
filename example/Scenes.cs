// The host's part: the game's three scenes, built in code as Unity would load them (objects, the game's components, their fields wired).
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// The indexes are what LoadLevel (int) takes, and the names are what LoadLevel (string) maps
	/// to them, e.g. LevelSelection gives 1.
	/// </summary>
	public static void Register () {
		Engine.Register (0, "MainMenu", BuildMainMenu);
		Engine.Register (1, "LevelSelection", BuildLevelSelection);
		Engine.Register (2, "Gameplay", BuildGameplay);
	}

	/// <summary>
	/// Builders run while Engine.building is set. No Awake or OnEnable fires until Load has
	/// finished the build and wakes each active object.
	/// </summary>
	static void BuildMainMenu () {
		GameObject menu = new GameObject ("MainMenu");
		// ExitDialog starts inactive, and the Escape key brings it up.
		menu.AddComponent<ApplicationManager> ().objectToEnableOnEscapeKey = Inactive ("ExitDialog");
		menu.AddComponent<UIHelper> ();
		SoundScript sound = Add<SoundScript> ("SoundButton");
		// The sound toggle recolours this Image and enables or disables this AudioSource.
		sound.soundImage = sound.gameObject.AddComponent<Image> ();
		sound.audio = sound.gameObject.AddComponent<AudioSource> ();
	}

	static void BuildLevelSelection () {
		LevelSelection picker = Add<LevelSelection> ("LevelSelection");
		picker.gameObject.AddComponent<UIHelper> ();
		picker.levelImage = Add<Image> ("LevelImage");
		picker.levelTextImage = Add<Image> ("LevelTextImage");
		picker.lockedImage = Add<Image> ("LockedImage");
		picker.lockedTextImage = Add<Image> ("LockedTextImage");
		// Each list gets ten named sprites, Level1 to Level10 and LevelText1 to LevelText10.
		picker.levelImages = Sprites ("Level");
		picker.levelTextImages = Sprites ("LevelText");
		picker.tapToStart = new GameObject ("TapToStart");
		picker.objectiveText = Add<Text> ("ObjectiveText");
	}

	static void BuildGameplay () {
		GameObject bus = new GameObject ("Bus");
		bus.AddComponent<RCCCarControllerV2> ();
		bus.AddComponent<RCCChangeControls> ();
		CarHit carHit = bus.AddComponent<CarHit> ();
		Health health = bus.AddComponent<Health> ();
		Score score = bus.AddComponent<Score> ();
		WheelHitCheck parking = bus.AddComponent<WheelHitCheck> ();
		// Parking matches the tag that Solid gives the Parking collider below, which the ground
		// command puts under the wheels.
		parking.tagForHit = "Parking";
		Vehicle busVehicle = AddVehicle (bus, "BusControls");
		busVehicle.VehicleCameras = new GameObject ("BusCameras");
		busVehicle.DriverCharacter = new GameObject ("Driver");
		// The four wheels are parented to the bus, so GetComponentsInChildren on a bus component
		// finds them.
		for (int i = 1; i <= 4; i++) {
			Add<WheelCollider> ("Wheel" + i).transform.parent = bus.transform;
		}
		GameObject truck = new GameObject ("Truck");
		truck.AddComponent<VehicleControl> ();
		Vehicle truckVehicle = AddVehicle (truck, "TruckControls");

		VehicalManager vehicles = Add<VehicalManager> ("VehicleManager");
		// Only these two vehicles can be activated. A Vehicle outside this array is ignored.
		vehicles.vehicals = new Vehicle[] { busVehicle, truckVehicle };
		vehicles.currentVehical = busVehicle;
		vehicles._bl_minimap = Add<bl_MiniMap> ("MiniMap");
		vehicles._bl_mmcompass = Add<bl_MMCompass> ("Compass");

		BusPosition start = Add<BusPosition> ("BusPosition");
		start.Bus = bus;
		// P1 to P10 are set by name through reflection, so BusPosition needs public fields with
		// exactly these names. Pi sits at (100i, 0, 10i), e.g. P3 at (300, 0, 30), where the bus
		// starts for level 3.
		for (int i = 1; i <= 10; i++) {
			GameObject point = new GameObject ("P" + i);
			point.transform.position = new Vector3 (100 * i, 0, 10 * i);
			typeof(BusPosition).GetField ("P" + i).SetValue (start, point);
		}

		GamePlayManager gamePlay = Add<GamePlayManager> ("GamePlayManager");
		LevelManager levelManager = Add<LevelManager> ("LevelManager");
		levelManager.gamePlayManager = gamePlay;
		// LevelTime shares its object with the Text that shows the countdown.
		LevelTime levelTime = Add<Text> ("LevelTime").gameObject.AddComponent<LevelTime> ();
		levelTime.timeBar = Add<Image> ("TimeBar");
		levelTime.levelManager = levelManager;

		PauseScipt pause = Add<PauseScipt> ("PauseButton");
		pause.pauseDialouge = Inactive ("PauseDialog");
		pause.gamePlayManager = gamePlay;
		pause.vmgr = vehicles;

		// One inactive popup serves as LevelManager's fail screen and also carries the revive
		// scripts.
		GameObject failPopUp = Inactive ("FailPopUp");
		levelManager.failPopUp = failPopUp;
		failPopUp.AddComponent<failScript> ().vmgr = vehicles;
		RewardedVideoScript video = failPopUp.AddComponent<RewardedVideoScript> ();
		RewardAcclaimed reward = failPopUp.AddComponent<RewardAcclaimed> ();
		reward._RewardedVideoScript = video;
		reward._FailPopUp = failPopUp;
		reward._gpManager = gamePlay;
		// The bus's Health is the one refilled by a reward.
		reward._healthScipts = new Health[] { health };

		GameObject successPanel = Inactive ("SuccessPanel");
		successPanel.AddComponent<successScript> ().vmgr = vehicles;

		carHit.healthBar = Add<Image> ("HealthBar");
		carHit.levelManager = levelManager;
		carHit.damgeText = Add<Text> ("DamageText");
		// DamageText starts hidden, and a damaging hit shows it for a short time.
		carHit.damgeText.gameObject.SetActive (false);
		score.scoreText = Add<Text> ("ScoreText");
		score.highScoreText = Add<Text> ("HighScoreText");
		score.scoreTextGO = Add<Text> ("ScoreTextGO");
		score.highScoreTextGO = Add<Text> ("HighScoreTextGO");
		parking.timeBar = new GameObject ("ParkingBar");
		parking.ObjectToEnableOnSuccess = successPanel;

		// Solid makes an object with a plain Collider and a tag. Hits and passes are told apart by
		// the Ring, Parking and Road tags, while Wall stays Untagged.
		Solid ("Ring1", "Ring");
		Solid ("Ring2", "Ring");
		Solid ("Parking", "Parking");
		Solid ("Road", "Road");
		Solid ("Wall", "Untagged");
		Add<UIHelper> ("UI");
	}

	/// <summary>
	/// Each call makes a new object named after the part, so commands and tests can find it by that
	/// name.
	/// </summary>
	static T Add<T> (string name) where T : Component, new () {
		return new GameObject (name).AddComponent<T> ();
	}

	/// <summary>
	/// The object is deactivated during the build, so Load's wake pass skips it. Its scripts get
	/// Awake only when it is first shown.
	/// </summary>
	static GameObject Inactive (string name) {
		GameObject go = new GameObject (name);
		go.SetActive (false);
		return go;
	}

	static void Solid (string name, string tag) {
		Add<Collider> (name).gameObject.tag = tag;
	}

	// Art is a blank placeholder: a sprite with a name.
	static Sprite[] Sprites (string prefix) {
		Sprite[] sprites = new Sprite[10];
		for (int i = 0; i < sprites.Length; i++) {
			sprites [i] = new Sprite ();
			sprites [i].name = prefix + (i + 1);
		}
		return sprites;
	}

	static Vehicle AddVehicle (GameObject go, string controls) {
		Vehicle vehicle = go.AddComponent<Vehicle> ();
		vehicle.VehicleObject = go;
		vehicle.VehicleControls = new GameObject (controls);
		// Each pair shares one empty array, so no extra objects are listed to switch.
		vehicle.enableOnActive = vehicle.disableOnActive = new GameObject[0];
		vehicle.enableOnDeactive = vehicle.disableOnDeactive = new GameObject[0];
		return vehicle;
	}
}
