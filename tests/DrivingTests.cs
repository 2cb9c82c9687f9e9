/*
 * Drives the level-1 truck through Host.Run commands and Phone helpers, then checks
 * PlayerCar_Script, its wheel colliders, GUI widths and texts, saved preferences and which named
 * objects exist. Each constructor run wipes the preferences and writes the upgrade levels and the
 * steering choice before level 1 starts, so the truck reads them as it loads. The engine state is
 * static, so the assembly attribute below stops tests from running side by side.
 */
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DrivingTests
{
    private readonly PlayerCar_Script car;

    public DrivingTests()
    {
        PlayerPrefs.DeleteAll();
        // Engine level 2 is what gives the EngineTorque of 600 (500 + 2 x 50). Steering is written
        // as 1 so that SteeringIsForcedToTilt can see it read back as 0 once the level has
        // started.
        PlayerPrefs.SetInt("EngValue", 2);
        PlayerPrefs.SetInt("SusValue", 3);
        PlayerPrefs.SetInt("TyrValue", 1);
        PlayerPrefs.SetInt("steering", 1);
        Host.Start(1);
        car = GameObject.Find("truck").GetComponent<PlayerCar_Script>();
    }

    [Fact]
    public void TiltIsMeasuredFromHowThePhoneWasHeldAtCalibration()
    {
        Vector3 held = new Vector3(0, -0.6f, -0.8f);
        // calibrateAccelerometer reads Input.acceleration, so the held pose must be set before the
        // call. After the call, that pose maps to (0, 0, -1), a phone lying flat.
        Input.acceleration = held;
        car.calibrateAccelerometer();

        Vector3 level = car.getAccelerometer(held);
        Assert.Equal(0, level.x, 4);
        Assert.Equal(0, level.y, 4);
        Assert.Equal(-1, level.z, 4);
        // Tilting further forward reads as negative y (forward throttle), back as positive.
        Assert.True(car.getAccelerometer(new Vector3(0, -0.8f, -0.6f)).y < -0.1f);
        Assert.True(car.getAccelerometer(new Vector3(0, -0.3f, -0.95f)).y > 0.1f);
    }

    [Fact]
    public void TiltDrivesTheFrontWheelsAndTheDashboardFollowsTheSpeed()
    {
        // Torque comes out as minus the tilt times 600 / 4: a tilt of -0.5 gives +75 here, and a
        // tilt of 2 gives -300 below.
        Host.Run("tilt -0.5");
        Host.Run("speed 10");
        Host.Run("wait 1");
        // Torque 500 + 2 x 50 in gear 0 (ratio 4), half a tilt.
        Assert.Equal(75, car.FrontLeftWheel.motorTorque, 3);
        Assert.Equal(75, car.FrontRightWheel.motorTorque, 3);
        Assert.Equal("22", car.speedText.text);
        Assert.Equal(22 * 29 / 30f / 10, car.DistanceTravelled, 3);
        // The bar is expected at -300 + 1.6 x 75 = -180. At a torque of -300, the block below
        // expects 0 instead.
        Assert.Equal(-300 + 75 * 1.6f, Phone.Width("accelerationBar"), 3);
        // Pitch is engine rpm / 3000 + 0.35. Wheel rpm is 10 x 60 / pi ≈ 191, which times ratio 4
        // is ≈ 764, giving a pitch of about 0.605.
        Assert.Equal(10 * 60 / (float)System.Math.PI * 4 / 3000 + 0.35f, car.audio.pitch, 3);

        Host.Run("tilt 2");
        Host.Run("wait 0.1");
        Assert.Equal(-300, car.FrontLeftWheel.motorTorque, 3);
        Assert.Equal(0, Phone.Width("accelerationBar"), 3);
    }

    [Fact]
    public void GearsShiftUpToTheLowestAndDownToTheHighestGearThatFits()
    {
        // Wheel rpm = speed x 60 / pi; ratios 4, 2.5, 1.6, 1.1; engine between 1000 and 3000 rpm.
        foreach (var (from, speed, to) in new[] { (0, 40f, 1), (3, 26.18f, 1), (1, 5f, 1) })
        {
            // Speed 40 gives a wheel rpm of 764, so gear 0 would run at 3056, above 3000, and gear
            // 1 (1910) is the lowest gear that fits. Speed 26.18 gives 500, so gear 3 runs at 550
            // and gear 1 (1250) is the highest gear that fits. At speed 5 (95 rpm), no gear
            // reaches 1000, so gear 1 is kept.
            car.CurrentGear = from;
            Host.Run("speed " + speed);
            Host.Run("wait 0.04");
            Assert.Equal(to, car.CurrentGear);
        }
    }

    [Fact]
    public void SavedUpgradesRaiseTheTorqueAndSetTheWheels()
    {
        Assert.Equal(600, car.EngineTorque);
        foreach (WheelCollider wheel in new[] { car.FrontLeftWheel, car.FrontRightWheel, car.RearLeftWheel, car.RearRightWheel })
        {
            Assert.Equal(0.06f, wheel.suspensionSpring.targetPosition, 4);
            Assert.Equal(10, wheel.forwardFriction.extremumSlip, 4);
        }
    }

    [Fact]
    public void FuelDrainsWithSpeedWarnsOnceInEachBandAndRefills()
    {
        GUITexture petrol = GameObject.Find("petrolBar").GetComponent<GUITexture>();
        // Starting just short of -104 puts the first warning within 0.3 s, which moves the width
        // to about -104.6.
        petrol.pixelInset = new Rect(20, 440, -103.9f, 20);
        Host.Run("speed 10");
        // 22 mph drains 22 x 800 / (480 x 16) = 2.29 px a second: the band near -104 comes first.
        Assert.Single(Sounds(Phone.Output("wait 0.3")));
        Assert.NotNull(GameObject.Find("petrolWarning"));
        // In the next second no sound plays and the warning object is gone. One more sound follows
        // within the 1.7 s after that.
        string later = Phone.Output("wait 1");
        Assert.Empty(Sounds(later));
        Assert.Null(GameObject.Find("petrolWarning"));
        Assert.Single(Sounds(Phone.Output("wait 1.7")));

        // Torque is lowered first so that the refill can be seen restoring the upgraded 600,
        // setting the bar width to 0 and removing the petrol pickup.
        car.EngineTorque = 100;
        Host.Run("enter truck petrol");
        Assert.Equal(0, petrol.pixelInset.width);
        Assert.Equal(600, car.EngineTorque);
        Assert.Null(GameObject.Find("petrol"));
    }

    [Fact]
    public void AnEmptyTankBleedsTheTorqueAndEndsTheGame()
    {
        // A width of -160 is an empty tank, and torque then falls by 80 a second, so 40 drops to
        // 24 in 0.2 s. The failure screen is expected by 0.7 s, by which time that rate would have
        // taken away more than 40.
        GameObject.Find("petrolBar").GetComponent<GUITexture>().pixelInset = new Rect(20, 440, -160, 20);
        car.EngineTorque = 40;
        Host.Run("wait 0.2");
        Assert.Equal(40 - 0.2f * 80, car.EngineTorque, 3);
        Assert.Null(GameObject.Find("levelFailed"));
        Host.Run("wait 0.5");
        Assert.NotNull(GameObject.Find("levelFailed"));
    }

    [Fact]
    public void CoinsAddUpAndOnlyTheExpectedCheckpointSpawnsCoinsAtTheNext()
    {
        foreach (string coin in new[] { "c50", "c100", "c500" })
        {
            Host.Run("enter truck " + coin);
            Assert.Null(GameObject.Find(coin));
        }
        Assert.Equal("650", car.coins.text);

        // Cube4 is not the checkpoint expected next, so it stays and no coins appear. Cube2 is
        // expected, so it goes and a coin prefab is placed at z 100.
        Host.Run("enter truck Cube4");
        Assert.NotNull(GameObject.Find("Cube4"));
        Assert.Null(GameObject.Find("coinsPrefab(Clone)"));
        Host.Run("enter truck Cube2");
        Assert.Null(GameObject.Find("Cube2"));
        Assert.Equal(100, GameObject.Find("coinsPrefab(Clone)").transform.position.z);
    }

    [Fact]
    public void ParkingCompletesTheLevelKeepsTheBestTimeAndUnlocksTheNext()
    {
        PlayerCar_Script.timecount = 50;
        // Each wait runs the parking completion again, once for each saved best time in the loop.
        car.transform.position = new Vector3(2, 0, 198);
        // A saved best time stays where it is lower; 0 counts as none.
        foreach (var (saved, kept) in new[] { (10f, 10f), (1000f, 50f), (0f, 50f) })
        {
            PlayerPrefs.SetFloat("besttime", saved);
            Host.Run("wait 0.04");
            Assert.Equal(kept, PlayerPrefs.GetFloat("besttime"), 0);
        }
        Assert.NotNull(GameObject.Find("levelComplete"));
        Assert.NotNull(GameObject.Find("cameraUI"));
        Assert.Null(GameObject.Find("slider1"));
        Assert.False(car.audio.isPlaying);
        Assert.False(GameObject.Find("GameCamera").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(2, PlayerPrefs.GetInt("LockedLevel"));
    }

    [Fact]
    public void CompletingAnEarlierLevelLeavesALaterUnlockInPlace()
    {
        // Level 5 is already unlocked when level 3 is finished, and the saved value must not be
        // lowered to match.
        Host.Start(3);
        PlayerPrefs.SetInt("LockedLevel", 5);
        Host.Run("enter truck finish");
        Assert.NotNull(GameObject.Find("levelComplete"));
        Assert.Null(GameObject.Find("slider2"));
        GameObject.Find("truck").transform.position = new Vector3(0, 0, 200);
        Host.Run("wait 0.04");
        Assert.Equal(5, PlayerPrefs.GetInt("LockedLevel"));
    }

    [Fact]
    public void GroundOrABarrelOnTheGroundEndsTheGameThreeSecondsLater()
    {
        // A ground contact ends the game about 3 s later: the failure screen is absent at 2.9 s
        // and present by 3.1 s.
        Host.Run("enter truck ground");
        Host.Run("wait 2.9");
        Assert.Null(GameObject.Find("levelFailed"));
        Host.Run("wait 0.2");
        Assert.NotNull(GameObject.Find("levelFailed"));

        Host.Start(1);
        // A barrel hitting wood does not crash the truck, but a barrel hitting the ground starts
        // the same 3 s countdown.
        Host.Run("hit barrel wood");
        Assert.False(PlayerCar_Script.isCrashed);
        Host.Run("hit barrel ground");
        Host.Run("wait 2.9");
        Assert.Null(GameObject.Find("levelFailed"));
        Host.Run("wait 0.2");
        Assert.NotNull(GameObject.Find("levelFailed"));
    }

    [Fact]
    public void SpaceBrakesTheFrontWheelsAndTheHandbrakeButtonHoldsTheRear()
    {
        Input.held.Add("space");
        Host.Run("wait 0.1");
        Assert.Equal(new[] { 100f, 100f, 0f, 0f }, Brakes());
        Host.Run("key space 0");
        Assert.Equal(new[] { 0f, 0f, 0f, 0f }, Brakes());

        // A one-frame press at (80, 90) lands on the handbrake button, which then holds the rear
        // wheels at 500 until a touch lands elsewhere.
        Phone.Press(80, 90);
        Assert.Equal("hbreakPressed", Phone.Image("hbreak"));
        Assert.Equal(new[] { 0f, 0f, 500f, 500f }, Brakes());
        Host.Run("touch 0 0");
        Assert.Equal(new[] { 0f, 0f, 0f, 0f }, Brakes());
    }

    [Fact]
    public void SteeringIsForcedToTiltAndFollowsTheGyro()
    {
        // The steering value written as 1 reads 0 after the level starts, and a gyro turn of 0.3
        // gives 3 degrees on each front wheel.
        Assert.Equal(0, PlayerPrefs.GetInt("steering"));
        Assert.False(car.GetComponent<dumpertuchsteering>().enabled);
        Host.Run("turn 0.3");
        Host.Run("wait 0.04");
        Assert.Equal(3, car.FrontLeftWheel.steerAngle, 4);
        Assert.Equal(3, car.FrontRightWheel.steerAngle, 4);
    }

    private float[] Brakes()
    {
        return new[] { car.FrontLeftWheel.brakeTorque, car.FrontRightWheel.brakeTorque, car.RearLeftWheel.brakeTorque, car.RearRightWheel.brakeTorque };
    }

    /// <summary>
    /// Keeps only the lines printed when the truck plays the petrol warning, so the counts ignore
    /// all other output.
    /// </summary>
    private static string[] Sounds(string output)
    {
        return System.Array.FindAll(output.Split('\n'), l => l.StartsWith("sound: truck plays petrolWarning"));
    }
}
