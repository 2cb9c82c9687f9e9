/*
 * Drives a player truck in Unity. Each frame, calibrated accelerometer tilt becomes front-wheel
 * motor torque, gyro turn rate becomes steering, and the space key or a shared handbrake flag
 * becomes brake torque; a gear is then chosen from wheel rpm. Start loads upgrade levels from
 * PlayerPrefs into torque, suspension and tyre slip, and sizes the on-screen bars. Update drains a
 * petrol bar in proportion to speed and ends the level on reaching the parking area, on a crash
 * flag or when torque runs out. calibrateAccelerometer must run in Awake, before Update reads the
 * calibration matrix.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class PlayerCar_Script : MonoBehaviour
{
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
    /// <summary>
    /// Screen rectangles built in Start by scaling positions from an 800x480 layout to the real
    /// screen.
    /// </summary>
    Rect btnForwardRect;
    Rect btnbackword;


	//Gear
	public float[] GearRatio;
	/// <summary>
	/// Index into GearRatio, so GearRatio needs at least one entry; ShiftGears only ever stores an
	/// index found inside the array.
	/// </summary>
	public int CurrentGear = 0;

	//Torque setup
	public float EngineTorque;
	public float BrakeTorgue = 400;
	/// <summary>
	/// ShiftGears changes gear when EngineRPM crosses these limits, and MaxEngineRPM also scales
	/// the engine sound pitch.
	/// </summary>
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	/// <summary>
	/// Recomputed each Update as the average front wheel rpm times the current gear ratio; it is
	/// negative when the wheels turn backwards.
	/// </summary>
	private float EngineRPM = 0.0f;


	public static float xAxis;
	private int AccelerateVal = 0;
	//Acceleration btn
	public float value1 = 0.0f;

	//Break btn
	public Vector2 pos = new Vector2(20,40);
	public Vector2 size = new Vector2(128,16);

	/// <summary>
	/// Static, so it is shared across instances; Start resets it and game over or level completion
	/// sets it.
	/// </summary>
	public static bool playerAds = false;

	public Texture2D[] PadalTexture;
	/// <summary>
	/// While true, every Update schedules GameOver three seconds later, so GameOver guards its
	/// one-time steps itself.
	/// </summary>
	public static bool isCrashed = false;
	
	/// <summary>
	/// The fuel level is the negative pixelInset width: 0 is full (a petrol pickup sets this) and
	/// the bar drains toward -Screen.width/5.
	/// </summary>
	public GUITexture petrolBar; 
	public GameObject petrolWarnning;
	public AudioClip petrolWarnningSound;
    public GUITexture AccrationBar;
    public bool lifeCheck = false;

    public int min = 0, min1 = 0, sec = 0, sec1 = 0;
	public static float timecount=0;

	public float starttime;

	public GameObject hud;
	public AudioClip skidSound;
	public GUIText speedText;
	private int speed;
	public bool fuelConsume;
	public float DistanceTravelled;
	public Vector3 lastPosition;
	public GUIText distance;
	public GUIText coins;
	public GameObject coinsPrfeb;
	public static int curentCoinsCount;

    /// <summary>
    /// Start replaces this with Screen.width * -0.375, so an 800 px wide screen gives -300.
    /// </summary>
    internal float AccrationBarStart = -295f;
	/// <summary>
	/// These defaults are overwritten from PlayerPrefs, where a missing key reads as 0.
	/// </summary>
	internal int engValue = 4;
	internal int susValue = 8;
	internal int tyrValue = 4;
	internal int feulValue = 2;

	public GameObject parkingSign;
	public GameObject truckengin;
	private bool Isskiding = true;

	public Slider slider1;
	public Slider slider2;
	public GameObject levelFailed;
	public GameObject levelComplete;
	public GameObject cameraUI;

	/// <summary>
	/// Latch so the petrol warning sound plays once each time the warning turns on.
	/// </summary>
	internal bool warningSoundArmed = true;
	/// <summary>
	/// Numeric suffix of the only checkpoint cube that counts next; it advances in steps of 2.
	/// </summary>
	internal int checpointCount = 2;

	
	public PlayerCar_Script() : base()
	{
	}
	
	/// <summary>
	/// Takes the device's orientation at load as the neutral pose for every later tilt reading.
	/// </summary>
	public virtual void Awake()
	{
        calibrateAccelerometer();
	}
	
	public virtual void Start()
	{
        Input.gyro.enabled = true;
        levelFailed.active = false;
        levelComplete.active = false;
        cameraUI.active = false;
		
		// A value of 0 selects gyro steering in Update, which also keeps dumpertuchsteering
		// disabled.
		PlayerPrefs.SetInt("steering",0);
		Isskiding=true;
		isCrashed = false;
		playerAds = false;
		this.parkingSign = GameObject.Find("parkingarea");
		this.truckengin = GameObject.Find("truck");
		this.GetComponent<dumpertuchsteering>().enabled = false;
		// Sound counts as on when the stored value is 0, including when the key is missing.
		Sound.is_Sound_On = PlayerPrefs.GetInt("sound") == 0;
		// Lowers the centre of mass by 1.5 and moves it forward by 0.1 to make rolling harder; the
		// time scale is restored to normal speed.
		this.rigidbody.centerOfMass = this.rigidbody.centerOfMass + new Vector3(0, -1.5f, 0.1f); Time.timeScale = 1;
		this.PlayMusic();
		AccelerateVal = 40;
		curentCoinsCount = 0;
		this.pos = new Vector2(20, 20);
		this.size = new Vector2(80, 20);
		besttime = PlayerPrefs.GetFloat("besttime");
		lastPosition = transform.position;
		this.AccrationBarStart = Screen.width * -0.375f;
		Rect barInset = this.AccrationBar.pixelInset;
		barInset.width = this.AccrationBarStart;
		this.AccrationBar.pixelInset = barInset;
		// This adds to EngineTorque rather than setting it, so it must run only once per load.
		this.setVahicalPeroperties();
		// Positions are given on an 800x480 layout; for example, on a 1600 px wide screen
		// GetWidth(700) gives 1400.
		btnForwardRect = new Rect(GetWidth(700), GetHeight(10), GetWidth(90), GetHeight(139));
		btnbackword = new Rect(GetWidth(530), GetHeight(10), GetWidth(90), GetHeight(139));
		
		
	}
	
	/// <summary>
	/// The suspension spring and friction curve are structs, so each is copied, edited and assigned
	/// back. Example: susValue 8 gives targetPosition (1-0.9)/10 = 0.01, and tyrValue 4 gives
	/// extremumSlip 16-15 = 1.
	/// </summary>
	public virtual void setVahicalPeroperties()
	{
		this.engValue = PlayerPrefs.GetInt("EngValue");
		this.susValue = PlayerPrefs.GetInt("SusValue");
		this.tyrValue = PlayerPrefs.GetInt("TyrValue");
		this.feulValue = PlayerPrefs.GetInt("FeulValue");
		this.EngineTorque += engValue*50;

		JointSpring spring = FrontLeftWheel.suspensionSpring;
		spring.targetPosition = (1 - (float)(susValue+1) / 10) / 10;
		FrontLeftWheel.suspensionSpring = spring;
		spring = FrontRightWheel.suspensionSpring;
		spring.targetPosition = (1 - (float)(susValue+1) / 10) / 10;
		FrontRightWheel.suspensionSpring = spring;
		spring = RearLeftWheel.suspensionSpring;
        spring.targetPosition = (1 - (float)(susValue+1) / 10) / 10;
		RearLeftWheel.suspensionSpring = spring;
		spring = RearRightWheel.suspensionSpring;
        spring.targetPosition = (1 - (float)(susValue+1) / 10) / 10;
		RearRightWheel.suspensionSpring = spring;

		WheelFrictionCurve friction = RearRightWheel.forwardFriction;
		friction.extremumSlip = 16 - (tyrValue+1)*3;
		RearRightWheel.forwardFriction = friction;
		friction = RearLeftWheel.forwardFriction;
		friction.extremumSlip = 16 - (tyrValue+1)*3;
		RearLeftWheel.forwardFriction = friction;
		friction = FrontLeftWheel.forwardFriction;
        friction.extremumSlip = 16 - (tyrValue+1)*3;
		FrontLeftWheel.forwardFriction = friction;
		friction = FrontRightWheel.forwardFriction;
        friction.extremumSlip = 16 - (tyrValue+1)*3;
		FrontRightWheel.forwardFriction = friction;

		
	}

	public static float besttime=0;
	public virtual void Update()
	{
		// Checks a 6x6 square around the parking sign on x and z only, and calls levelcomplete on
		// every frame the truck stays inside it.
		if (((((this.truckengin.transform.position.x <= (this.parkingSign.transform.position.x + 3)) && (this.truckengin.transform.position.x >= (this.parkingSign.transform.position.x - 3))) && (this.truckengin.transform.position.z <= (this.parkingSign.transform.position.z + 3))) && (this.truckengin.transform.position.z >= (this.parkingSign.transform.position.z - 3))))
		{
			MonoBehaviour.print("level completed");
			playerAds = true;
			this.levelcomplete();
		}
		// GetKey holds while the key is down; GetKeyUp fires only on the release frame, which
		// clears all four brakes.
		if (Input.GetKey("space"))
		{
			this.RearRightWheel.brakeTorque = 1000;
			this.RearLeftWheel.brakeTorque = 1000;
			this.FrontLeftWheel.brakeTorque = 100;
			this.FrontRightWheel.brakeTorque = 100;
			SkiddingScript.skidAt = 0;
			MonoBehaviour.print("brake");
		}
		else if (Input.GetKeyUp("space"))
		{
			this.RearRightWheel.brakeTorque = 0;
			this.RearLeftWheel.brakeTorque = 0;
			this.FrontLeftWheel.brakeTorque = 0;
			this.FrontRightWheel.brakeTorque = 0;
			SkiddingScript.skidAt = 1;
		}
        
        // speed is in mph from FixedUpdate; the distance shown is that value times time, divided
        // by 10.
        this.DistanceTravelled = this.DistanceTravelled + ((this.speed * Time.deltaTime) / 10);
        this.distance.text = DistanceTravelled.ToString("f0");
		timecount = timecount + Time.deltaTime;
        if (isCrashed)
        {
			Invoke("GameOver", 3);
		}
		if (this.fuelConsume)
		{
			// The bar drains while it is wider than -Screen.width/5 (-160 on an 800 px screen).
			// With feulValue 2, speed 60, a 0.02 s frame and width 800: 60*0.02*800/(480*24) ≈
			// 0.083 px per frame. Higher fuel upgrades drain more slowly.
			if (this.petrolBar.pixelInset.width > -(Screen.width/5))
			{
                Rect petrolInset = this.petrolBar.pixelInset;
                petrolInset.width = petrolInset.width - ((this.speed * Time.deltaTime) * Screen.width / (480 * (12 + ((this.feulValue + 1) * 4))));
                this.petrolBar.pixelInset = petrolInset;
				// The warning shows only inside two narrow bands; at width 800 these are
				// -111.2..-110 and -105.2..-104.
				if (!((this.petrolBar.pixelInset.width < (-Screen.width * 0.1375f)) && (this.petrolBar.pixelInset.width > (-Screen.width * 0.139f))))
				{
					if (!((this.petrolBar.pixelInset.width < (-Screen.width * 0.13f)) && (this.petrolBar.pixelInset.width > (-Screen.width * 0.1315f))))
					{
						this.petrolWarnning.active = false;
					}
					else
					{
						this.petrolWarnning.active = true;
					}
				}
				else
				{
					this.petrolWarnning.active = true;
				}
			}
			else
			{
				// With the tank empty, torque decays by 80 per second, and game over follows once
				// it reaches zero.
				this.EngineTorque -= Time.deltaTime * 80;
				if (!(this.EngineTorque > 0))
				{
					this.GameOver();
				}
			}
			if ((this.petrolWarnning.active && this.warningSoundArmed) && Sound.is_Sound_On)
			{
				this.audio.pitch = 1;
			    this.audio.PlayOneShot(this.petrolWarnningSound);
				this.warningSoundArmed = false;
			}
			// Re-arms the sound only after the warning has gone inactive.
			this.warningSoundArmed = !this.petrolWarnning.active;
		}



        slider1.value = -getAccelerometer(Input.acceleration).y * 1;

	    slider2.value = -getAccelerometer(Input.acceleration).y * 1;

		// Front-wheel drive. Example: torque 700 / gear ratio 3.5 * tilt 0.5 = 100. Tilting the
		// other way reverses the torque.
		FrontLeftWheel.motorTorque = ((EngineTorque / GearRatio[CurrentGear]) * -getAccelerometer(Input.acceleration).y) * 1;
        FrontRightWheel.motorTorque = ((EngineTorque / GearRatio[CurrentGear]) * -getAccelerometer(Input.acceleration).y) * 1;

        MonoBehaviour.print("mobiileee");
		// Drag rises with speed: 25 m/s gives 0.1.
		this.rigidbody.drag = this.rigidbody.velocity.magnitude / 250;
		this.EngineRPM = (((this.FrontLeftWheel.rpm + this.FrontRightWheel.rpm) / 2) * this.GearRatio[this.CurrentGear]);
		this.ShiftGears();
		// Pitch starts at 0.35 at idle and is capped at 1.
		this.audio.pitch = (Mathf.Abs((this.EngineRPM / this.MaxEngineRPM)) + 0.35f);
		if (this.audio.pitch > 1)
		{
			this.audio.pitch = 1;
		}
		Rect accrationInset = this.AccrationBar.pixelInset;
		// Both branches add |motorTorque| * 0.002 * Screen.width to the start width, clamped at 0.
		// At width 800, start -300 and torque 100 give -140.
		if (!(this.FrontRightWheel.motorTorque >= 0))
		{
			accrationInset.width = (((this.AccrationBarStart + (this.FrontRightWheel.motorTorque * (Screen.width * -0.002f))) <= 0 ? (this.AccrationBarStart + (this.FrontRightWheel.motorTorque * (Screen.width * -0.002f))) : 0));
		}
		else
		{
			accrationInset.width = (((this.AccrationBarStart + (this.FrontRightWheel.motorTorque * (Screen.width * 0.002f))) <= 0 ? (this.AccrationBarStart + (this.FrontRightWheel.motorTorque * (Screen.width * 0.002f))) : 0));
		}
		this.AccrationBar.pixelInset = accrationInset;
		// Overwrites the rear brake torque every frame, including any value set by the space key
		// above.
		if (HandBrake.is_handbreak)
		{


			this.RearRightWheel.brakeTorque = 500;
			this.RearLeftWheel.brakeTorque = 500;
			SkiddingScript.skidAt = 0;
		}

		else
		{


			this.RearRightWheel.brakeTorque = 0;
			this.RearLeftWheel.brakeTorque = 0;
			SkiddingScript.skidAt = 1;
		    Isskiding = true;
		}

		if (PlayerPrefs.GetInt("steering") == 0)
		{
			MonoBehaviour.print("titled");
			this.GetComponent<dumpertuchsteering>().enabled = false;

            // Steering follows the gyro's turn rate, not the tilt angle, so the wheels return to 0
            // when the device is held still.
            FrontLeftWheel.steerAngle = 10 * Input.gyro.rotationRateUnbiased.y;
            FrontRightWheel.steerAngle = 10 * Input.gyro.rotationRateUnbiased.y;
		}
	

	}
	public virtual void FixedUpdate()
	{
		// 2.237 converts metres per second to miles per hour.
		this.speed = (int)((this.rigidbody.velocity.magnitude * 2.237f));
		this.speedText.text = this.speed.ToString();
	}
	public virtual void OnGUI()
	{

	}
	
	/// <summary>
	/// Above the max limit it takes the first gear, in array order, that would put front-left rpm
	/// times ratio under the max. Below the min limit it searches from the last gear for one above
	/// the min. If nothing matches, the gear is unchanged.
	/// </summary>
	public virtual void ShiftGears()
	{
		int AppropriateGear;
		int number = 0;

		if(this.EngineRPM >= this.MaxEngineRPM)
		{
			AppropriateGear = CurrentGear;
			
			for (number = 0; number < this.GearRatio.Length; number++ )
			{
				if(FrontLeftWheel.rpm * GearRatio[number] < MaxEngineRPM)
				{
					
					AppropriateGear = number;
					
					break;
				}
				

			}
			CurrentGear = AppropriateGear; 
		}
		if(EngineRPM <= MinEngineRPM)
		{
			AppropriateGear = CurrentGear;
			
			// The search runs from the highest gear to the lowest.
			for (number = GearRatio.Length-1; number >= 0; number--)
			{	
				if(FrontLeftWheel.rpm * GearRatio[number] > MinEngineRPM)
				{
					AppropriateGear = number;
					break;
				}
			}
			CurrentGear = AppropriateGear; 
		}
		
	}

	public virtual int GetHeight(float value)
	{
		// Scales from a 480 px reference height: 139 on a 720 px screen gives 208.
		float percentage = (value * 100f) / 480;
		return ((int)(((Screen.height * percentage) / 100)));
	}
	
	public virtual int GetWidth(float value)
	{
		float percentage = (value * 100f) / 800;
		return ((int)(((Screen.width * percentage) / 100)));
	}

	/// <summary>
	/// The panels are toggled only on the first call, but the rest runs on every call; the coin
	/// count is replaced by the distance travelled.
	/// </summary>
	public virtual void GameOver()
	{
		if (this.GameOverOnce == false)
		{
			levelFailed.active = true;
			cameraUI.active = true;
			slider1.gameObject.active = false;
			slider2.gameObject.active = false;
			GameOverOnce = true;
		}
		playerAds = true;
		curentCoinsCount = (int)this.DistanceTravelled;
		this.GetComponent<dumpertuchsteering>().enabled = false;
		SkiddingScript.skidAt = 0;
		this.StopMusic();
	}
    private bool GameOverOnce;
	public virtual void levelcomplete()
	{
		this.levelComplete.active = true;
		this.cameraUI.active = true;
		this.slider1.gameObject.active = false;
        this.slider2.gameObject.active = false;
		// Raises the unlocked level to the next scene index and never lowers it.
		if ((PlayerPrefs.GetInt("LockedLevel") < (Application.loadedLevel + 1)))
		{
			PlayerPrefs.SetInt("LockedLevel", Application.loadedLevel + 1);
			PlayerPrefs.Save();
		}
	
		curentCoinsCount = (int)this.DistanceTravelled;
		this.StopMusic();
		SkiddingScript.skidAt = 0;
		besttime = PlayerPrefs.GetFloat("besttime");
		// A stored best time of 0 counts as no record; otherwise only a lower time is saved.
		if (besttime == 0)
		{
			besttime = timecount;
			PlayerPrefs.SetFloat("besttime", besttime);
		}
		else
		{
			if ((!(timecount >= besttime)))
			{
				besttime = timecount;
				PlayerPrefs.SetFloat("besttime", besttime);
			}
		}
	}
	
	/// <summary>
	/// Runs as a coroutine, so a ground hit waits three seconds before GameOver. Tags are tested in
	/// order, and finish repeats levelcomplete's steps except the level unlock.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider col)
	{
		if ((col.transform.tag == "ground"))
		{
			yield return new WaitForSeconds(3);
			this.GameOver();
		}
		else {
			if ((col.transform.tag == "finish"))
			{
				this.levelComplete.active = true;
				this.cameraUI.active = true;
				this.slider1.gameObject.active = false;
				this.slider2.gameObject.active = false;
				curentCoinsCount = (int)this.DistanceTravelled;
				this.StopMusic();
				SkiddingScript.skidAt = 0;
				besttime = PlayerPrefs.GetFloat("besttime");
				if (besttime == 0)
				{
					besttime = timecount;
					PlayerPrefs.SetFloat("besttime", besttime);
				}
				else
				{
					if ((!(timecount >= besttime)))
					{
						besttime = timecount;
						PlayerPrefs.SetFloat("besttime", besttime);
					}
				}
			}
			else {
				if ((col.transform.tag == "petrol"))
				{
					Rect petrolInset = this.petrolBar.pixelInset;
					petrolInset.width = 0;
					this.petrolBar.pixelInset = petrolInset;
					// Refuelling resets torque to 500 plus 50 per engine level (700 at engValue
					// 4), replacing the value set in Start.
					this.EngineTorque = 500 + this.engValue * 50;
					GameObject.Destroy(col.gameObject);
				}
				else {
					if ((col.transform.tag == "c50"))
					{
						curentCoinsCount += 50;
						this.coins.text = curentCoinsCount.ToString();
						GameObject.Destroy(col.gameObject);
					}
					else {
						if ((col.transform.tag == "c100"))
						{
							curentCoinsCount += 100;
							this.coins.text = curentCoinsCount.ToString();
							GameObject.Destroy(col.gameObject);
						}
						else {
							if ((col.transform.tag == "c500"))
							{
								curentCoinsCount += 500;
								this.coins.text = curentCoinsCount.ToString();
								GameObject.Destroy(col.gameObject);
							}
							else {
								// Only the cube named for the current count counts. It spawns a
								// coin prefab at the next expected cube, two numbers on.
								if (((col.transform.tag == "Checkpoint") && ((col.transform.name == ("Cube" + this.checpointCount)))))
								{
									this.checpointCount += 2;
									Debug.Log(("cube" + this.checpointCount));
									GameObject.Instantiate(this.coinsPrfeb, (GameObject.Find(("Cube" + this.checpointCount)).transform.position), Quaternion.identity);
									GameObject.Destroy(col.gameObject);
								}
							}
						}
					}
				}
			}
		}
	}
	
	public virtual void PlayMusic()
	{
		if (Sound.is_Sound_On)
		{
			this.audio.Play();
		}
	}
	
	public virtual void StopMusic()
	{
		this.audio.Stop();
		// Also stops music on the object named GameCamera through SendMessage.
		GameObject.Find("GameCamera").SendMessage("StopMusic");
	}
	
	public virtual void stopeskidsound()
	{
		// Update sets this back to true whenever the handbrake is released.
		this.Isskiding = false;
	}


	/// <summary>
	/// Inverse of the rotation that takes (0,0,-1) to the resting acceleration, so the calibrated
	/// pose reads with y near 0 and produces no torque.
	/// </summary>
	Matrix4x4 calibrationMatrix;
	
	public virtual Vector3 getAccelerometer(Vector3 accelerator)
	{
		return this.calibrationMatrix.MultiplyVector(accelerator);
	}
	
	public virtual void calibrateAccelerometer()
	{
	   Vector3 accel = Input.acceleration;
			Quaternion fromTo = Quaternion.FromToRotation(new Vector3(0,0,-1), accel);
			Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero,fromTo,new Vector3(1,1,1));
			this.calibrationMatrix = matrix.inverse;
	}
	
	public virtual void Main()
	{
	}
}
