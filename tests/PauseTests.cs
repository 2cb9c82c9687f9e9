/*
 * Starts level 1 with preferences wiped and works the pause menu by touches. A touch at (750, 440)
 * pauses, and on the menu (400, 330) resumes, (400, 250) goes to the main menu and (400, 170)
 * replays. The checks cover Time.timeScale, which buttons exist, the pause flags and whether each
 * listed audio source plays.
 */
using UnityEngine;
using Xunit;

public class PauseTests
{
    /// <summary>
    /// Objects whose audio sources must all stop on pause.
    /// </summary>
    private static readonly string[] Music = { "truck", "GameCamera", "Hummer/WheelColliders/RL_WheelCollider", "Hummer/WheelColliders/RR_WheelCollider" };

    public PauseTests()
    {
        PlayerPrefs.DeleteAll();
        Host.Start(1);
    }

    [Fact]
    public void PauseButtonShowsTheMenuStopsTimeAndTheMusic()
    {
        // The ground contact starts the crash countdown, yet 5 s spent paused bring no failure
        // screen. The touch at (600, 440) misses the pause button.
        Host.Run("enter truck ground");
        Host.Run("touch 600 440");
        Assert.Null(GameObject.Find("pauseMenu"));

        Host.Run("touch 750 440");
        Assert.NotNull(GameObject.Find("pauseMenu"));
        Assert.Null(GameObject.Find("hbreak"));
        Assert.Null(GameObject.Find("pause"));
        Assert.True(PauseButton.ispaues);
        Assert.Equal(new[] { false, false, false, false }, System.Array.ConvertAll(Music, Playing));
        Host.Run("wait 5");
        Assert.Null(GameObject.Find("levelFailed"));
    }

    [Fact]
    public void EscapePausesOnlyALevelStartedFromThePlayButton()
    {
        // With is_play false, escape does nothing. After the menu's play touch at (350, 60),
        // escape pauses and stops time.
        MainPlay.is_play = false;
        Host.Run("key escape 0.1");
        Assert.Null(GameObject.Find("pauseMenu"));

        Host.Start(0);
        Host.Run("touch 350 60");
        Host.Run("key escape 0.1");
        Assert.NotNull(GameObject.Find("pauseMenu"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Playing("Hummer"));
        Assert.False(Playing(Music[3]));
    }

    [Fact]
    public void ResumeRestartsTimeTheButtonsAndTheMusic()
    {
        Host.Run("touch 750 440");
        Host.Run("touch 400 330");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("pauseMenu"));
        Assert.NotNull(GameObject.Find("hbreak"));
        Assert.NotNull(GameObject.Find("pause"));
        Assert.False(PauseButton.ispaues);
        Assert.True(Playing("truck"));
        Assert.True(Playing("GameCamera"));
    }

    [Fact]
    public void MainMenuButtonLoadsTheMenu()
    {
        Host.Run("touch 750 440");
        Host.Run("touch 400 250");
        Assert.True(PauseMenuMenu.is_pause);
        Assert.Equal(0, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("PlayMenu/play"));
    }

    [Fact]
    public void ReplayLoadsTheLevelAgainWithAFreshTruck()
    {
        // Driving and a coin give the truck some distance and coins, so the replay can be seen
        // clearing both. Steering is saved as 1 just before the touch so that the replay turns
        // touch steering on.
        Host.Run("speed 10");
        Host.Run("wait 1");
        Host.Run("enter truck c50");
        Host.Run("touch 750 440");
        dumpertuchsteering steering = GameObject.Find("pauseMenu/replay").GetComponent<dumpertuchsteering>();
        PlayerPrefs.SetInt("steering", 1);
        Host.Run("touch 400 170");
        Assert.True(Replay.is_restart);
        Assert.True(steering.enabled);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(0, PlayerCar_Script.curentCoinsCount);
        Assert.Equal(0, GameObject.Find("truck").GetComponent<PlayerCar_Script>().DistanceTravelled);
    }

    [Fact]
    public void SavedSoundOffSilencesTheMusicAndTheClicks()
    {
        // A saved sound value of 1 turns sound off. No sound line is printed over a frame and a
        // pause touch, and neither source plays.
        PlayerPrefs.SetInt("sound", 1);
        Host.Start(1);
        Assert.False(Sound.is_Sound_On);
        Assert.DoesNotContain("sound:", Phone.Output("wait 0.1\ntouch 750 440"));
        Assert.False(Playing("truck"));
        Assert.False(Playing("GameCamera"));
    }

    private static bool Playing(string name)
    {
        return GameObject.Find(name).GetComponent<AudioSource>().isPlaying;
    }
}
