/*
 * Drives the player car in a lane-based runner: Update reads CFInput keys, builds up speed, moves
 * the car and steering wheel, and handles the cameras, lights and horn. Invoked timers spawn
 * traffic and fuel pickups ahead of the car while it is moving fast enough. In single-player a
 * 30-second fuel clock counts down and fuel triggers refill it; when it runs out, the distance
 * from the start marker becomes saved money. In multiplayer the race ends instead once the
 * opponent is more than 100 units away.
 */
using UnityEngine;

public class cubetransform : MonoBehaviour {
	
	AudioSource audio;
	public static bool multiplayer = false ;
	public  GameObject direksiyon;
	float spawnDistance = 80f;
	public GameObject sellectorlight;
	public GameObject brakelight;
	Rigidbody rb;
	public Camera cam1;
	public Camera cam2;
	public float speed;
	public float maxspeed;
	public  float brakepower;
	public float xtransfom;
	public float yrotation;
	public bool controlsec;
	public bool oyunbitti;
	public AudioClip korna;
	public GameObject cars;
	public GameObject[] trafficCars;
	public GameObject digeraraba;
	/// <summary>
	/// Shared fuel clock in seconds, set to 30 at start, by fuel pickups and by the q key.
	/// </summary>
	public static float zaman;
	public GameObject rakip;
	int para;
	public GameObject benzins;
	public GameObject baslangic;
	public static int mesafe;
	/// <summary>
	/// 1 while the opponent is further along z than the player, else 0.
	/// </summary>
	public static int barrenkdegis = 0;
	public static int levelpara2;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody> ();

		barrenkdegis = 0;
		para = PlayerPrefs.GetInt ("para");
		zaman = 30f;
		audio = GetComponent<AudioSource>();
		sellectorlight.SetActive (false);
		cam1.enabled = true;
		cam2.enabled = false;
		transform.position = new Vector3(6f,transform.position.y,transform.position.z);
		// Both schedules call the same spawner, so spawn attempts come on a 1.5-second and a
		// 1-second cadence.
		InvokeRepeating("generateTrafficCars", 1f, 1.5f);
		InvokeRepeating ("generateTrafficCars", 2f, 1f);
		if (!multiplayer) {
			InvokeRepeating ("benzin", 15f, 5.5f);
		}






		if (rakip == null) {
			rakip = GameObject.FindWithTag("Rakip");
		}
		if (baslangic == null) {
			baslangic = GameObject.FindWithTag("Start");
		}

	}
	// FixedUpdate is called once per physics step
	void FixedUpdate () {
		if (digeraraba == null) {
			digeraraba = GameObject.FindWithTag("Rakip");
		}
		// The opponent stays active only in multiplayer and is hidden on every physics step
		// otherwise.
		if (multiplayer) {
			digeraraba.SetActive(true);
		} else {digeraraba.SetActive(false);
		}
	}
	// Update is called once per frame
	void Update () {
		if (rakip.transform.position.z > transform.position.z) {
			
			barrenkdegis = 1;
			
		} else {
			barrenkdegis = 0;
		}

		float length1 = Vector3.Distance (rakip.transform.position, transform.position);
		mesafe = (int)length1;
		// 2 if the opponent leads in z, 1 if the player leads.
		if ((multiplayer) && (length1 > 100f)) {
			if (rakip.transform.position.z > transform.position.z
			    )
			{
				GameManager.menugoster =2 ;
			} else {
				GameManager.menugoster =1 ;
			}
		}

		float direksiyonmesafesi = Vector3.Distance (baslangic.transform.position, transform.position);




		if (multiplayer) {
			control ();
		} else {
			zaman -= Time.deltaTime;
			if ((zaman <= 0f) && (oyunbitti)) {
				zaman = 0f;
				speed = 0f;
			}
			if (zaman > 0) {
				control ();
			} else if ((zaman <= 0) && (!oyunbitti)) {
				// Pays one coin for every five whole units from the start marker, for example
				// 523.7 truncates to 523 and gives 104, then returns so the rest of Update is
				// skipped this frame.
				GameManager.menugoster = 3 ;


				levelpara2 = (int)direksiyonmesafesi/5;
				int gelenpara = ((int)direksiyonmesafesi/5)+PlayerPrefs.GetInt("para");
				PlayerPrefs.SetInt ("para",gelenpara);
				// Marks the payout as done, so later frames only hold speed at zero and do not pay
				// again.
				oyunbitti = true;
				return;
			}
		}

		// Reads the raw quaternion y component, and only its sign is used below to turn the wheel
		// back toward centre at 130 degrees per second.
		yrotation = direksiyon.transform.localRotation.y;
		xtransfom = transform.position.x;
		if (speed == 0) {
			brakelight.SetActive(true);
		}
		if (speed > 0) {
			brakelight.SetActive(false);
		}
		if (speed < 0) {
			speed = 0;
		}
		if (controlsec) {
			left ();
		} else {
			rightcontrol ();
			leftcontrol ();
		}
		kornacal ();
		sellector ();
		kameradegis ();
		brake ();



		if (speed > maxspeed) {
			speed = maxspeed;
		}
		if (yrotation < 0) {direksiyon.transform.Rotate(0, Time.deltaTime*130, 0);	}
		if (yrotation > 0) {direksiyon.transform.Rotate(0, -Time.deltaTime*130, 0);	}
		if (yrotation == 0) {direksiyon.transform.Rotate(0, 0, 0);	}
		if (Input.GetKey ("q")) {
			zaman = 30f;
		}
	}

	public void control()
	{
		if (CFInput.GetKey (KeyCode.W) == true) {
			// Adds 0.2 per frame while W is held and coasts down by 0.1 per frame otherwise, and
			// Update clamps the result to maxspeed.
			speed += 0.2f;
			rb.transform.Translate(0,0,Time.deltaTime*speed);
		} else if (speed > 0f){
			speed -= 0.1f;
			transform.Translate(0,0,Time.deltaTime*speed);
		} else {
			speed = 0;
		}

	}
	public void brake()
	{
		if (CFInput.GetKey (KeyCode.S) == true) {
			brakelight.SetActive (true);
			if (speed > 0f) {
				speed -=brakepower ;
			} else {
				speed = 0;
			}
		} else {
		}	
	}
	public void leftcontrol()
	{
		
		if (CFInput.GetKeyDown(KeyCode.A) == true)
		{
			// Lanes sit at x = 6, 2, -2 and -6, and a jump needs speed above 10. xtransfom is not
			// refreshed between checks, so from x = 6 the first branch moves the car to 2 and the
			// later checks still see 6, giving one jump per press.
			if (speed > 10 &xtransfom > 5) {
				transform.position =  new Vector3(2,transform.position.y,transform.position.z);
			}
			if (speed > 10 &xtransfom > 1&xtransfom < 4){
				transform.position =  new Vector3(-2,transform.position.y,transform.position.z);
			}
			if (speed > 10 &xtransfom > -3&xtransfom < 0) {
				transform.position =  new Vector3(-6,transform.position.y,transform.position.z);
			}
		}
		
	}
	
	public void rightcontrol()
	{
		if (CFInput.GetKeyDown(KeyCode.D) == true)
		{
			if (speed > 10 &xtransfom < -5) {
				transform.position =  new Vector3(-2,transform.position.y,transform.position.z);
			}
			if (speed > 10 &xtransfom < -1&xtransfom > -3){
				transform.position =  new Vector3(2,transform.position.y,transform.position.z);
			}
			if (speed > 10 &xtransfom > 0&xtransfom < 3) {
				transform.position =  new Vector3(6,transform.position.y,transform.position.z);
			}
		}
	}
	public void left()
	{
		if (CFInput.GetKey(KeyCode.A) == true)
		{
			direksiyon.transform.Rotate(0,-speed/5,0);	
			// Sideways shift grows with speed, for example speed 20 moves 10 units per second and
			// turns the wheel 4 degrees per frame.
			rb.transform.Translate(-Time.deltaTime*speed/2,0f,0f);
		}
		if (CFInput.GetKey (KeyCode.D) == true) {
			direksiyon.transform.Rotate(0,+speed/5,0);
			rb.transform.Translate(Time.deltaTime*speed/2,0f,0f);
		}
	}

	
	public void kameradegis()
	{
		if (CFInput.GetKeyDown(KeyCode.C) == true)
		{
			if (cam1.enabled) {
				cam1.enabled = false;
				cam2.enabled = true;
			} else {
				cam1.enabled = true;
				cam2.enabled =false;
			}
		}
	}
	
	public void direksiyonleft()
	{
	}
	
	public void sellector()
	{
		if (CFInput.GetKey(KeyCode.F) == true)
		{
			
			sellectorlight.SetActive(true);
		}
		else 
		{
			sellectorlight.SetActive(false);
		}
	}
	
	public void kornacal()
	{
		if (CFInput.GetKeyDown(KeyCode.H) == true)
		{
			audio.PlayOneShot(korna,0.7f);
		}
	}
	
	private void AracUret(){
		if (speed > 19 ) {
			for (int i = 0; i < 10; i++) {
				Instantiate (cars, new Vector3 (Random.Range (-6.5f, 6.5f), 0.2f, Random.Range (transform.position.z + 15, transform.position.z + 120)), Quaternion.identity ) ;
			}
		}
	}
	
	private void generateTrafficCars(){
		if (speed > 10) {
			// Picks index 1, 2 or 3, so trafficCars needs at least four entries.
			int carType = Random.Range (1, 4);
			GameObject car = Instantiate (trafficCars [carType]);
			car.transform.position = new Vector3 (Random.Range (-6.7f, 6.7f), 0.2f, transform.position.z + spawnDistance);
			
		}
	}

	private void benzin(){
		if (speed > 10) {
			GameObject fuel = Instantiate (benzins);
			fuel.transform.position = new Vector3 (Random.Range (-6.7f, 6.7f), 0.2f, transform.position.z + spawnDistance);
			
		}
	}


	void OnTriggerEnter(Collider other) {
		// Refills the fuel clock to 30 seconds and removes the pickup.
		if (other.gameObject.tag == "Benzin")
		{
			zaman = 30f;
			Destroy(other.gameObject);
		}
	}
	
}
