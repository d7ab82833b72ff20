// The scenes Menu and M_car, built in code as the engine would load them from the project's scene files.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each method builds one scene's objects and fills the script fields that a scene file would hold.
/// Program registers Menu under "Menu" and Race under "M_car", and Engine.Frame calls the builder
/// right after it clears the previous scene.
/// </summary>
public static class Scenes {
	public static void Menu () {
		var menu = Make ("Menu");
		var r = menu.AddComponent<randomnumber> ();
		r.anim = menu.AddComponent<Animator> ();
		r.car1 = Make ("Car1", 0, 0, 5);
		r.car2 = Make ("Car2", 0, 0, 5);
		r.buybutongorsel = Make ("BuyButton");
		r.parayokgorsel = Make ("NoMoney");
		r.toplampara = Label ("Coins");
		r.no = Label ("Number");
		r.secim1button = Make ("Choose1");
		r.secim2button = Make ("Choose2");
		r.secbutton = Make ("Select");
		r.geributton = Make ("Back");
		r.internetcontrol = Make ("InternetCheck");
		r.internetyok = Make ("NoInternet");
		r.isimalani = Make ("NamePanel");
		// NameField is a child of NamePanel, so hiding the panel also takes the field out of
		// activeInHierarchy searches, such as Program's type command and GameObject.Find.
		r.name = Make ("NameField", parent: r.isimalani).AddComponent<InputField> ();
		r.anim2 = Make ("Search").AddComponent<Animator> ();
		Make ("Net").AddComponent<netssss> ();
		var name = Make ("PlayerName").AddComponent<playername> ();
		name.player = name.gameObject.AddComponent<Text> ();
		name.alan = r.car2;
		Make ("Loading").AddComponent<Loading> ();
	}

	public static void Race () {
		var gm = Make ("GameManager").AddComponent<GameManager> ();
		gm.singlecanvas = Make ("SingleCanvas");
		gm.paragoster = Label ("Coins", gm.singlecanvas);
		gm.multiplecanvas = Make ("MultipleCanvas");
		gm.Mwin = Make ("WinMenu");
		gm.Mfail = Make ("FailMenu");
		gm.singlemenu = Make ("SingleMenu");
		gm.ilkpara = Label ("StartCoins", gm.singlemenu);
		gm.levelpara = Label ("EarnedCoins", gm.singlemenu);
		gm.toplampara = Label ("TotalCoins", gm.singlemenu);
		gm.kontroller = Make ("Controls");
		// The four traffic cars are built in the scene and then taken out of it by Engine.Prefab,
		// so they get no Awake, Update or triggers until Instantiate copies them.
		var traffic = Enumerable.Range (0, 4).Select (i => {
			var car = Box (Make ("Traffic" + i), 2, 2, 4);
			car.AddComponent<Rigidbody> ();
			car.AddComponent<destroycar> ();
			return Engine.Prefab (car);
		}).ToArray ();
		var fuel = Engine.Prefab (Box (Make ("Fuel", tag: "Benzin"), 1, 1, 1));
		var horn = new AudioClip { name = "horn" };
		// The two player cars are prefabs that differ only in name and maxspeed (30 against 40).
		gm.playercar = Engine.Prefab (Car ("Car1", 30, traffic, fuel, horn));
		gm.playercar2 = Engine.Prefab (Car ("Car2", 40, traffic, fuel, horn));
		// The tests find the player at (6, 0, 100), this marker's position, after the race's first
		// frame.
		Make ("Start", 6, 0, 100, tag: "Start");
		var opponent = Make ("Opponent", 2, 0, 100, tag: "Rakip");
		opponent.AddComponent<rakipgidis> ();
		Box (Make ("OpponentBody", parent: opponent, tag: "Opponent"), 2, 2, 4);
		var guest = Make ("OpponentName", 0, 2, 0, opponent);
		guest.AddComponent<TextMesh> ();
		guest.AddComponent<rakipname> ();
		Make ("Pause").AddComponent<pause> ().pausecanvas = Make ("PauseCanvas");
		Make ("Baslat").AddComponent<baslat> ();
		Make ("Loading").AddComponent<Loading> ();
		// A 20 by 10 by 2 box at z 1600, so it spans x -10 to 10 and z 1599 to 1601.
		var finish = Box (Make ("Finish", 0, 0, 1600, tag: "Obstacle"), 20, 10, 2).AddComponent<final> ();
		finish.winner = Make ("Winner");
		finish.fail = Make ("Fail");
		finish.butonlar = Make ("Buttons");
	}

	static GameObject Car (string name, float maxspeed, GameObject[] traffic, GameObject fuel, AudioClip horn) {
		var car = Box (Make (name, tag: "Player"), 2, 2, 4);
		car.AddComponent<Rigidbody> ();
		car.AddComponent<AudioSource> ();
		var c = car.AddComponent<cubetransform> ();
		c.maxspeed = maxspeed;
		c.brakepower = 1;
		c.korna = horn;
		c.cars = traffic[0];
		c.trafficCars = traffic;
		c.benzins = fuel;
		// Children are placed by offset from the car, so they follow it as it moves: Camera1 is 3
		// up and 8 behind, and Camera2 is 1 up at its centre.
		c.direksiyon = Make ("Wheel", 0, 0.5f, 0.5f, car);
		c.brakelight = Make ("BrakeLight", 0, 0, -2, car);
		c.sellectorlight = Make ("SelectorLight", 0, 0, 2, car);
		c.cam1 = Make ("Camera1", 0, 3, -8, car).AddComponent<Camera> ();
		c.cam2 = Make ("Camera2", 0, 1, 0, car).AddComponent<Camera> ();
		var label = Make ("PlayerName", 0, 2, 0, car);
		label.AddComponent<TextMesh> ();
		label.AddComponent<nameplayer> ();
		return car;
	}

	/// <summary>
	/// The parent is set before localPosition, so (x, y, z) is an offset from the parent, or the
	/// world position when there is none. The GameObject constructor has already put the object in
	/// Engine.objects.
	/// </summary>
	static GameObject Make (string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged") {
		var obj = new GameObject (name) { tag = tag };
		obj.transform.parent = parent?.transform;
		obj.transform.localPosition = new Vector3 (x, y, z);
		return obj;
	}

	static Text Label (string name, GameObject parent = null) => Make (name, parent: parent).AddComponent<Text> ();

	/// <summary>
	/// The size is the box's full extent, centred on the object's position.
	/// </summary>
	static GameObject Box (GameObject obj, float x, float y, float z) {
		obj.AddComponent<Collider> ().size = new Vector3 (x, y, z);
		return obj;
	}
}
