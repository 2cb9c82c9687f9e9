using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DrivingTests
{
    [Fact]
    public void TiltIsMeasuredFromHowThePhoneWasHeldAtCalibration()
    {
        PlayerCar_Script car = new GameObject("truck").AddComponent<PlayerCar_Script>();
        Vector3 held = new Vector3(0, -0.6f, -0.8f);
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
}
