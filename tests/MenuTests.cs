/*
 * Opens the menu scene with preferences wiped and sound on, then clicks or touches its buttons. It
 * checks which panels exist, the button images, the level loaded, the ad request count, the
 * upgrade bar widths and the menu music.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// For each tab, the check expects exactly one of these four panels to exist.
    /// </summary>
    private static readonly string[] Panels = { "PlayMenu", "ShopMenu", "SettingMenu", "CreditMenu" };

    public MenuTests()
    {
        PlayerPrefs.DeleteAll();
        Sound.is_Sound_On = true;
        Host.Start(0);
    }

    [Fact]
    public void EachTabShowsItsPanelAloneWithItsTabPressed()
    {
        // Cleared first so that the check after the loop shows the Credits tab set it.
        MenuBttns.is_credit = false;
        foreach (var (tab, panel) in new[] { ("Shop", "ShopMenu"), ("Setting", "SettingMenu"), ("Credits", "CreditMenu"), ("Home", "PlayMenu") })
        {
            PlayerPrefs.SetInt("EngValue", 5);
            Host.Run("click " + tab);
            Assert.Equal(new[] { panel }, Panels.Where(p => GameObject.Find(p) != null));
            Assert.Equal(tab.ToLower() + "TabPressed", Phone.Image(tab));
        }
        // Once another tab is chosen, Shop goes back to its plain image.
        Assert.Equal("shopTab", Phone.Image("Shop"));
        Assert.True(MenuBttns.is_credit);
        // Home redrew the upgrade bars through "PlayMenu/play": engine level 5 is a full bar.
        Assert.Equal(0, Phone.Width("engBar"), 3);
    }

    [Fact]
    public void PlayTabLoadsLevelOneAndExitHighlightsAndQuits()
    {
        Assert.Contains("Quit", Phone.Output("click Exit"));
        Assert.Equal("exitTabPressed", Phone.Image("Exit"));

        Host.Run("click Play");
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("truck"));
    }

    [Fact]
    public void PlayButtonShowsAnAdAndLoadsLevelFiveOnATouchAndWithoutAnAdOnAClick()
    {
        // A touch at (100, 100) misses the button, so its image resets and nothing loads. A press
        // at (350, 80) asks for one ad and loads level 5. A click from a fresh menu loads level 5
        // with no ad.
        MainPlay play = GameObject.Find("PlayMenu/play").GetComponent<MainPlay>();
        int ads = AdvertisementManager.requests;
        play.btn.texture = play.btnTexture[1];
        Host.Run("touch 100 100");
        Assert.Equal("play", play.btn.texture.name);
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(ads, AdvertisementManager.requests);

        Phone.Press(350, 80);
        Assert.Equal("playPressed", play.btn.texture.name);
        Assert.Equal(ads + 1, AdvertisementManager.requests);
        Assert.Equal(5, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("truck"));

        Host.Start(0);
        Host.Run("click play");
        Assert.Equal(5, Application.loadedLevel);
        Assert.Equal(ads + 1, AdvertisementManager.requests);
    }

    [Fact]
    public void UpgradeBarsFollowTheSavedLevelsAndAMissingOneCountsAsLevelOne()
    {
        // Levels 3, 5 and 2 give widths of -60, 0 and -90, and the unsaved suspension gives -135.
        PlayerPrefs.SetInt("EngValue", 3);
        PlayerPrefs.SetInt("TyrValue", 5);
        PlayerPrefs.SetInt("FeulValue", 2);
        Host.Start(0);
        Assert.Equal(-60, Phone.Width("engBar"), 3);
        Assert.Equal(-135, Phone.Width("susBar"), 3);
        Assert.Equal(0, Phone.Width("tyrBar"), 3);
        Assert.Equal(-90, Phone.Width("feulBar"), 3);
    }

    [Fact]
    public void MoreOpensTheStorePageOnATouch()
    {
        // A touch at (700, 70) opens the store's developer page and prints that call.
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", Phone.Output("touch 700 70"));
        Phone.Press(700, 70);
        Assert.Equal("morePressed", Phone.Image("more"));
    }

    [Fact]
    public void MenuMusicPlaysAtTheStartOnlyWhenSoundIsOn()
    {
        Assert.True(GameObject.Find("GameCamera").GetComponent<AudioSource>().isPlaying);
        Sound.is_Sound_On = false;
        Host.Start(0);
        Assert.False(GameObject.Find("GameCamera").GetComponent<AudioSource>().isPlaying);
    }
}
