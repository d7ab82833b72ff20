// Plays the game through the example's scenes and commands, as a user would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// xUnit makes a new instance per test, so each test starts at the Menu scene with a new, empty
	/// prefs file. Statics such as Application.internetReachability and Time.timeScale carry over,
	/// which is why the tests that need a network state set it first.
	/// </summary>
	public GameTests () {
		PlayerPrefs.path = Path.GetTempFileName ();
		Program.Start ();
	}

	static string Do (string command) => Program.Run (command);
	static bool Shown (string name) => GameObject.Find (name) != null;
	static GameObject Player => GameObject.FindWithTag ("Player");
	static string Text (string name) => GameObject.Find (name).GetComponent<Text> ().text;

	/// <summary>
	/// 130 frames give the internet check time to finish, and 430 more bring the M_car scene in; at
	/// timeScale 1 each frame is a sixtieth of a second.
	/// </summary>
	static void Online () {
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Do ("click randomnumber.multiple");
		Do ("frames 130");
		Do ("click randomnumber.oyuncusec");
		Do ("frames 430");
	}

	[Fact]
	public void NameIsSavedShownAndNotAskedAgain () {
		Do ("type Ada");
		Do ("click randomnumber.submit");
		Assert.False (Shown ("NamePanel"));
		Assert.Contains ("PlayerName (0.0, 0.0, 5.0) \"Ada\"", Do ("frames 1"));
		// Setting the path to itself reloads the values from the file, so the name must have been
		// written to disk and not only kept in memory.
		PlayerPrefs.path = PlayerPrefs.path;
		Program.Start ();
		Assert.False (Shown ("NamePanel"));
		Do ("click randomnumber.singleplay");
		Do ("frames 1");
		Assert.Equal ("Ada", GameObject.Find ("PlayerName").GetComponent<TextMesh> ().text);
	}

	[Fact]
	public void SingleRunEndsAfterThirtySecondsAndPaysTheDistanceOverFive () {
		PlayerPrefs.SetInt ("para", 7);
		Do ("click randomnumber.singleplay");
		Assert.True (Shown ("Loading"));
		Do ("frames 1");
		Assert.Equal ("(6.0, 0.0, 100.0)", Player.transform.position.ToString ());
		// With the load frame, 1791 frames (about 29.85 seconds) have passed and the single menu
		// is still hidden; 20 more frames take the run past 30 seconds.
		Do ("frames 500 W");
		Do ("frames 1290");
		Assert.False (Shown ("SingleMenu"));
		Do ("frames 20");
		Assert.True (Shown ("SingleMenu"));
		Assert.False (Shown ("Controls"));
		// The cast binds before the division, so a run of 1003.7 units gives 1003 / 5 = 200 coins,
		// and para becomes 207.
		int earned = (int)Vector3.Distance (new Vector3 (6, 0, 100), Player.transform.position) / 5;
		Assert.True (earned > 0);
		Assert.Equal (7 + earned, PlayerPrefs.GetInt ("para"));
		Assert.Equal (new[] { "7", "" + earned, "" + (7 + earned) }, new[] { Text ("StartCoins"), Text ("EarnedCoins"), Text ("TotalCoins") });
	}

	[Fact]
	public void QAndFuelResetTheCountdownWhichHoldsAtZeroAfterTheEnd () {
		Do ("click randomnumber.singleplay");
		Do ("frames 100 W");
		Do ("frames 500");
		Do ("frames 1 Q");
		Assert.Equal (30f, cubetransform.zaman);
		Do ("frames 600");
		// The copy lands on the player, so the two boxes overlap and the next frame's trigger pass
		// sends OnTriggerEnter; after that the fuel is gone and the countdown is back near 30.
		UnityEngine.Object.Instantiate (Player.GetComponent<cubetransform> ().benzins, Player.transform.position, Quaternion.identity);
		Do ("frames 1");
		Assert.True (cubetransform.zaman > 29.9f);
		Assert.Null (GameObject.FindWithTag ("Benzin"));
		// 1810 frames (about 30.17 seconds) run the countdown out; the 60 frames after that show
		// it stays at 0 and pays nothing a second time.
		Do ("frames 1810");
		int coins = PlayerPrefs.GetInt ("para");
		Do ("frames 60");
		Assert.Equal (0f, cubetransform.zaman);
		Assert.Equal (coins, PlayerPrefs.GetInt ("para"));
	}

	[Fact]
	public void DrivingKeysSpeedSteerLightCameraAndHorn () {
		var output = new StringWriter ();
		// The stub AudioSource prints the clip's name, so the console output is captured to catch
		// the horn.
		Console.SetOut (output);
		Do ("click randomnumber.singleplay");
		Assert.Contains ("BrakeLight", Do ("frames 1"));
		Do ("frames 70 W");
		Assert.False (Shown ("BrakeLight"));
		var traffic = Engine.objects.First (o => o.GetComponent<destroycar> () != null);
		Assert.InRange (traffic.transform.position.z - Player.transform.position.z, 79f, 81f);
		Do ("frames 1 W A");
		Assert.Equal (2f, Player.transform.position.x);
		Do ("frames 1 W D");
		Assert.Equal (6f, Player.transform.position.x);
		// The line ending in [camera] belongs to the enabled camera, and Single also checks that
		// there is only one. After C it is Camera2, at the car's x of 6.
		Assert.Contains ("Camera2 (6.0, 1.0", Do ("frames 1 W C H F").Split ('\n').Single (line => line.EndsWith ("[camera]")));
		Assert.Contains ("play horn", output.ToString ());
		// SelectorLight shows in the frame F is held and is gone in the next frame without it.
		Assert.True (Shown ("SelectorLight"));
		Do ("frames 1 W");
		Assert.False (Shown ("SelectorLight"));
		Do ("frames 20 S");
		Do ("frames 1");
		Assert.True (Shown ("BrakeLight"));
	}

	[Fact]
	public void LaneChangesOnlyAboveSpeedTen () {
		Do ("click randomnumber.singleplay");
		// After 41 frames of W, A leaves x at 6. Twenty more frames bring the speed over ten, and
		// A then moves the car to x 2.
		Do ("frames 41 W");
		Do ("frames 1 W A");
		Assert.Equal (6f, Player.transform.position.x);
		Do ("frames 20 W");
		Do ("frames 1 W A");
		Assert.Equal (2f, Player.transform.position.x);
	}

	[Fact]
	public void TrafficMovesOnAndIsRemovedAfterThePlayerPassesOrAfterAnObstacle () {
		Do ("click randomnumber.singleplay");
		Do ("frames 130 W");
		// The prefabs were taken out of Engine.objects, so only the copies spawned in the race are
		// found here.
		var traffic = Engine.objects.Where (o => o.GetComponent<destroycar> () != null).ToList ();
		float z = traffic[0].transform.position.z;
		Do ("frames 60 W");
		Assert.InRange (traffic[0].transform.position.z - z, 14.9f, 15.1f);
		while (Player.transform.position.z <= traffic[0].transform.position.z) Do ("frames 1 W");
		// At y 0.2 and z 1599 this car's box overlaps the finish box, which is tagged Obstacle;
		// the car is gone between 50 and 70 frames later.
		traffic[1].transform.position = new Vector3 (0, 0.2f, 1599);
		Do ("frames 50 W");
		Assert.Contains (traffic[1], Engine.objects);
		Do ("frames 20 W");
		Assert.DoesNotContain (traffic[1], Engine.objects);
		// The car the player passed is still there 470 frames after the pass and gone by 490.
		Do ("frames 400 W");
		Assert.Contains (traffic[0], Engine.objects);
		Do ("frames 20 W");
		Assert.DoesNotContain (traffic[0], Engine.objects);
	}

	[Fact]
	public void OnlineRaceAfterTheCheckEndsInFailWhenTheOpponentGetsAHundredAhead () {
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Do ("click randomnumber.multiple");
		Assert.True (Shown ("InternetCheck"));
		// Screen lists an animator's true parameters after the object's position, so Multiple and
		// Run are parameters set on the Menu and Search animators.
		Assert.Contains ("Menu (0.0, 0.0, 0.0) Multiple", Do ("frames 130"));
		Assert.Contains ("Search (0.0, 0.0, 0.0) Run", Do ("click randomnumber.oyuncusec"));
		Do ("frames 430");
		Assert.Equal ("M_car", Application.loadedLevelName);
		Assert.True (Shown ("MultipleCanvas"));
		Assert.InRange (PlayerPrefs.GetInt ("Rakip"), 123562, 889964);
		Assert.Equal ("GUEST " + PlayerPrefs.GetInt ("Rakip"), GameObject.Find ("OpponentName").GetComponent<TextMesh> ().text);
		Do ("frames 400");
		Assert.True (Shown ("FailMenu"));
		Assert.False (Shown ("WinMenu"));
	}

	[Fact]
	public void WithoutInternetTheNoInternetPanelShowsAndBackmenuClosesIt () {
		Application.internetReachability = NetworkReachability.NotReachable;
		Do ("click randomnumber.multiple");
		Do ("frames 130");
		Assert.True (Shown ("NoInternet"));
		Assert.False (Shown ("InternetCheck"));
		Do ("click randomnumber.backmenu");
		Assert.False (Shown ("NoInternet"));
	}

	[Fact]
	public void TheFasterCarWinsOnceItIsAHundredAhead () {
		PlayerPrefs.SetInt ("car", 1);
		Online ();
		// This drives for up to 40 batches of 60 frames (40 seconds) with W held, and the loop
		// stops as soon as WinMenu shows.
		for (int i = 0; i < 40 && !Shown ("WinMenu"); i++) Do ("frames 60 W");
		Assert.True (Shown ("WinMenu"));
		Assert.False (Shown ("FailMenu"));
	}

	[Fact]
	public void OpponentSpeedsUpAndStepsAwayFromWhatItMeetsUpToTheRoadEdge () {
		Online ();
		var opponent = GameObject.FindWithTag ("Rakip").GetComponent<rakipgidis> ();
		// The wall's box spans z 100 to 2100 and x -1.5 to -0.5, beside the opponent's start at x
		// 2; the barrier spans x -10 to 10 across the road at z 300.
		new GameObject ("Wall").AddComponent<Collider> ().size = new Vector3 (1, 2, 2000);
		GameObject.Find ("Wall").transform.position = new Vector3 (-1, 0, 1100);
		new GameObject ("Barrier").AddComponent<Collider> ().size = new Vector3 (20, 2, 2);
		GameObject.Find ("Barrier").transform.position = new Vector3 (0, 0, 300);
		Do ("frames 400");
		Assert.InRange (opponent.maxspeed, 26f, 33f);
		Assert.Equal (opponent.maxspeed, opponent.speed);
		Assert.Equal (6f, opponent.transform.position.x);
	}

	[Fact]
	public void FinishLineShowsWinnerForThePlayerAndFailForTheOpponent () {
		Do ("click randomnumber.singleplay");
		// 3400 frames are about 57 seconds of driving toward the finish at z 1600.
		Do ("frames 3400 W Q");
		Assert.True (Shown ("Winner"));
		Assert.False (Shown ("Buttons"));
		float z = Player.transform.position.z;
		Do ("frames 10 W");
		// The car no longer moves after the finish; the check after mainmenu shows that timeScale
		// is back at 1.
		Assert.Equal (z, Player.transform.position.z);
		Do ("click final.mainmenu");
		Do ("frames 1");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.Equal (1f, Time.timeScale);

		Online ();
		// Moving the finish to z 180, 80 units past both starts, lets the opponent reach it while
		// the player stands still.
		GameObject.Find ("Finish").transform.position = new Vector3 (0, 0, 180);
		Do ("frames 300");
		Assert.True (Shown ("Fail"));
		Assert.False (Shown ("Winner"));
	}

	[Fact]
	public void SecondCarIsSoldForMoreThan30000Coins () {
		// A negative balance shows as 0. Exactly 30000 is not enough, while 45000 buys the car and
		// leaves 15000, so the balance must be above the 30000 price.
		PlayerPrefs.SetInt ("para", -5);
		Do ("frames 1");
		Assert.Equal ("0", Text ("Coins"));
		Assert.True (Shown ("Car2"));
		Assert.True (Shown ("BuyButton"));
		PlayerPrefs.SetInt ("para", 30000);
		Do ("frames 1");
		Do ("click randomnumber.buybutton");
		Assert.True (Shown ("NoMoney"));
		Do ("frames 121");
		Assert.False (Shown ("NoMoney"));
		PlayerPrefs.SetInt ("para", 45000);
		Do ("frames 1");
		Do ("click randomnumber.buybutton");
		Assert.Equal (new[] { 15000, 1 }, new[] { PlayerPrefs.GetInt ("para"), PlayerPrefs.GetInt ("buy") });
		Do ("click randomnumber.arabasecimoklari");
		Do ("frames 1");
		Assert.True (Shown ("Car1"));
		Assert.False (Shown ("Car2") || Shown ("BuyButton"));
	}

	[Fact]
	public void TheChosenCarIsTheCarInTheRace () {
		// Instantiate appends (Clone) to the copy's name, so the player's name shows which prefab
		// was copied.
		foreach (var (choice, car) in new[] { ("car2secildi", "Car2(Clone)"), ("car1secildi", "Car1(Clone)") }) {
			Do ("click randomnumber." + choice);
			Do ("frames 1");
			Do ("click randomnumber.singleplay");
			Do ("frames 1");
			Assert.Equal (car, Player.name);
			Do ("click GameManager.anamenugit");
			Do ("frames 1");
		}
	}

	[Fact]
	public void PauseStopsTimeAndTeslimGoesBack () {
		Do ("click randomnumber.singleplay");
		Do ("frames 10 W");
		Do ("click pause.pausegame");
		// pausegame stops the car, while pausegame2 shows the same canvas and lets the car keep
		// moving.
		float z = Player.transform.position.z;
		Do ("frames 30 W");
		Assert.True (Shown ("PauseCanvas"));
		Assert.Equal (z, Player.transform.position.z);
		Do ("click pause.resume");
		Assert.False (Shown ("PauseCanvas"));
		Do ("click pause.pausegame2");
		Do ("frames 30 W");
		Assert.True (Shown ("PauseCanvas"));
		Assert.True (Player.transform.position.z > z);
		Do ("click pause.resume2");
		Assert.False (Shown ("PauseCanvas"));
		Do ("click pause.teslim");
		Do ("frames 1");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void BackToTheMenuShowsTheLoadingScreen () {
		Assert.False (Shown ("Loading"));
		Do ("click randomnumber.singleplay");
		Do ("frames 1");
		Assert.False (Shown ("Loading"));
		Do ("click GameManager.anamenugit");
		Assert.True (Shown ("Loading"));
		Do ("frames 1");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Do ("click randomnumber.anamenugit");
		Assert.True (Shown ("Loading"));
	}

	[Fact]
	public void LinksOpenTheirAddressesAndTheStoreLoads () {
		var output = new StringWriter ();
		Console.SetOut (output);
		Do ("click randomnumber.face");
		Do ("click randomnumber.moregame");
		Assert.Contains ("open https://www.facebook.com/", output.ToString ());
		Assert.Contains ("open market://search?q=pub:", output.ToString ());
		Do ("click randomnumber.storegit");
		// No builder is registered for Store, so the load only clears the scene and leaves
		// Engine.objects empty.
		Do ("frames 1");
		Assert.Equal ("Store", Application.loadedLevelName);
		Assert.Empty (Engine.objects);
	}

	[Fact]
	public void TextureLoaderGivesTheDownloadedBytesOrNull () {
		var file = Path.GetTempFileName ();
		File.WriteAllBytes (file, new byte[] { 1, 2, 3 });
		var loaded = new List<Texture2D> ();
		foreach (var url in new[] { new Uri (file).AbsoluteUri, new Uri (file + ".missing").AbsoluteUri }) {
			var loader = WWWTextureLoader.Create ();
			loader.OnLoad += loaded.Add;
			loader.LoadTexture (url);
		}
		Assert.Empty (loaded);
		// Nothing reaches OnLoad before a frame runs; after one frame both loads have reported,
		// and the missing file gives null.
		Engine.Frame ();
		Assert.Equal (2, loaded.Count);
		Assert.Equal (new byte[] { 1, 2, 3 }, loaded[0].GetRawTextureData ());
		Assert.Null (loaded[1]);
	}
}
