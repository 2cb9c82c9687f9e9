// The game's scenes, built in code as the engine's scene files would hold them, with every name, tag
// and wiring that the scripts find. Images and sounds are blank placeholders named for what they show.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// One click clip shared by every button of both scenes.
    /// </summary>
    private static readonly AudioClip Click = new AudioClip { name = "click" };

    /// <summary>Scene 0 is the menu; every other number is a level.</summary>
    public static void Build(int level)
    {
        // Any number other than 0 builds the same level scene.
        if (level == 0)
        {
            Menu();
        }
        else
        {
            Level();
        }
    }

    private static void Menu()
    {
        // Music gives the object an AudioSource and a MenuMusic script.
        Music(Make("GameCamera"));
        Make("AdvertisementManager").AddComponent<AdvertisementManager>();
        GameObject home = Panel("PlayMenu"), shop = Panel("ShopMenu"), setting = Panel("SettingMenu"), credits = Panel("CreditMenu");
        // Clearing a panel's own flag also hides its children, since active checks the parents, so
        // only the home panel and what hangs under it show and can be found.
        shop.active = setting.active = credits.active = false;

        // The play button and the four bars hang under the home panel and hide with it.
        MainPlay play = Make("play", home).AddComponent<MainPlay>();
        play.btn = Image(play.gameObject, "play", 300, 40, 200, 80);
        play.btnTexture = Pressable(play.btn);
        play.click = Click;
        // The four bars sit 40 px apart, from y 300 down to y 180.
        play.engBar = Image(Make("engBar", home), "bar", 250, 300, 300, 20);
        play.susBar = Image(Make("susBar", home), "bar", 250, 260, 300, 20);
        play.TyrBar = Image(Make("tyrBar", home), "bar", 250, 220, 300, 20);
        play.FeulBar = Image(Make("feulBar", home), "bar", 250, 180, 300, 20);

        // One MenuBttns per button, named as its Btn: Home, Play, Setting, Shop, Credits, Exit.
        GUITexture[] tab = Enum.GetNames(typeof(Btn)).Select((name, i) => Image(Make(name), name.ToLower() + "Tab", i * 130, 420, 130, 60)).ToArray();
        // images[i] holds tab i's idle and pressed images in Btn order: 0 Home, 2 Setting, 3 Shop,
        // 4 Credits, 5 Exit.
        Texture2D[][] images = tab.Select(Pressable).ToArray();
        // Every tab gets the same references to all panels and tab images, so each one can switch
        // any of them.
        foreach (GUITexture button in tab)
        {
            MenuBttns menu = button.gameObject.AddComponent<MenuBttns>();
            menu.BtnType = Enum.Parse<Btn>(button.name);
            menu.homeMenu = home;
            menu.ShopMenu = shop;
            menu.settingMenu = setting;
            menu.CraditMenu = credits;
            menu.homeTexture = tab[0];
            menu.homeImg = images[0];
            menu.settingTexture = tab[2];
            menu.settingImg = images[2];
            menu.shopTexture = tab[3];
            menu.shopImg = images[3];
            menu.carditTexture = tab[4];
            menu.craditImg = images[4];
            menu.exitTexture = tab[5];
            menu.exitImg = images[5];
            menu.click = Click;
        }

        More more = Make("more").AddComponent<More>();
        more.more = Image(more.gameObject, "more", 650, 40, 120, 60);
        more.more_tex = Pressable(more.more);
        more.click = Click;
    }

    private static void Level()
    {
        Music(Make("GameCamera"));
        // The wheel colliders hang under a WheelColliders child of the Hummer object, which also
        // gets music.
        GameObject hummer = Music(Make("Hummer")), colliders = Make("WheelColliders", hummer);
        // Order FL, FR, RL, RR: indices 0 to 3 become the truck's front left, front right, rear
        // left and rear right wheels below.
        WheelCollider[] wheel = new[] { "FL", "FR", "RL", "RR" }.Select(w => Make(w + "_WheelCollider", colliders).AddComponent<WheelCollider>()).ToArray();
        Music(wheel[2].gameObject);
        Music(wheel[3].gameObject);

        GameObject warning = Image(Make("petrolWarning"), "petrolWarning", 300, 240, 200, 40).gameObject;
        // Hidden until a script shows it.
        warning.active = false;
        HandBrake handBrake = Make("hbreak").AddComponent<HandBrake>();
        handBrake.hbreak = Image(handBrake.gameObject, "hbreak", 20, 40, 120, 100);
        handBrake.hbreak_tex = Pressable(handBrake.hbreak);
        PauseButton pause = Make("pause").AddComponent<PauseButton>();
        pause.pausebutton = Image(pause.gameObject, "pause", 720, 420, 60, 50);
        pause.pausebutton_tex = Pressable(pause.pausebutton);
        pause.click = Click;
        pause.pauseMenu = Panel("pauseMenu");
        // The resume, main menu and replay buttons are made as children of this hidden panel, so
        // Find cannot reach them until it is shown.
        pause.pauseMenu.active = false;
        pause.hbreak = handBrake.gameObject;
        Resume resume = Make("resume", pause.pauseMenu).AddComponent<Resume>();
        resume.resume = Image(resume.gameObject, "resume", 300, 300, 200, 60);
        resume.resume_tex = Pressable(resume.resume);
        resume.click = Click;
        resume.pauseMenu = pause.pauseMenu;
        resume.hbreak = handBrake.gameObject;
        resume.Pousebutton = pause.gameObject;
        PauseMenuMenu menu = Make("mainmenu", pause.pauseMenu).AddComponent<PauseMenuMenu>();
        menu.menu = Image(menu.gameObject, "mainmenu", 300, 220, 200, 60);
        menu.menu_tex = Pressable(menu.menu);
        menu.click = Click;
        Replay replay = Make("replay", pause.pauseMenu).AddComponent<Replay>();
        replay.replay = Image(replay.gameObject, "replay", 300, 140, 200, 60);
        replay.replay_tex = Pressable(replay.replay);
        replay.click = Click;
        replay.gameObject.AddComponent<dumpertuchsteering>();

        // Each of these is a collider at z 0, named as its tag.
        foreach (string tag in new[] { "ground", "finish", "petrol", "c50", "c100", "c500" })
        {
            Thing(tag, tag, 0);
        }
        // Cube2, Cube4 and Cube6 are Checkpoint colliders at z 50, 100 and 150.
        for (int cube = 2; cube <= 6; cube += 2)
        {
            Thing("Cube" + cube, "Checkpoint", cube * 25);
        }
        // A plain marker at z 200, with no collider.
        Make("parkingarea").transform.position = new Vector3(0, 0, 200);
        GameObject spawnPoints = Make("PickupSpawnPoints");
        spawnPoints.AddComponent<PickupController>();
        // Spawn points at z 30, 60 and 90 as children of the PickupController object, which moves
        // a collected pickup among its children; the pickup starts at 30, on spawn1.
        for (int point = 1; point <= 3; point++)
        {
            Make("spawn" + point, spawnPoints).transform.position = new Vector3(0, 0, point * 30);
        }
        Thing("pickup", "Pickup", 30).AddComponent<PickupMessage>().prefabText = Prefab("pickupText");
        Thing("lap", "Untagged", 0).AddComponent<LapTime>().font = new Font { name = "lapFont" };
        Thing("barrel", "Untagged", 0).AddComponent<drumcollision1>();
        Thing("wood", "Untagged", 0).AddComponent<woodcollision>();
        Thing("touchpad", "Untagged", 0).AddComponent<OnTouchDown>();

        // The Player-tagged truck starts at z 0; the host moves it along z by the set speed each
        // frame.
        GameObject truck = Thing("truck", "Player", 0);
        truck.AddComponent<Rigidbody>();
        truck.AddComponent<AudioSource>();
        truck.AddComponent<dumpertuchsteering>();
        truck.AddComponent<collision_detection>();
        PlayerController player = truck.AddComponent<PlayerController>();
        player.PickupEffect = Prefab("pickupEffect");
        player.ScoreText = Text("score");
        PlayerCar_Script car = truck.AddComponent<PlayerCar_Script>();
        car.FrontLeftWheel = wheel[0];
        car.FrontRightWheel = wheel[1];
        car.RearLeftWheel = wheel[2];
        car.RearRightWheel = wheel[3];
        car.GearRatio = new[] { 4f, 2.5f, 1.6f, 1.1f };
        car.EngineTorque = 500;
        car.fuelConsume = true;
        // Starts with zero width, as does the acceleration bar below.
        car.petrolBar = Image(Make("petrolBar"), "petrolBar", 20, 440, 0, 20);
        car.petrolWarnning = warning;
        car.petrolWarnningSound = new AudioClip { name = "petrolWarning" };
        car.AccrationBar = Image(Make("accelerationBar"), "accelerationBar", 20, 400, 0, 20);
        car.speedText = Text("speed");
        car.distance = Text("distance");
        car.coins = Text("coins");
        car.coinsPrfeb = Prefab("coinsPrefab");
        car.slider1 = Make("slider1").AddComponent<Slider>();
        car.slider2 = Make("slider2").AddComponent<Slider>();
        car.levelFailed = Image(Make("levelFailed"), "levelFailed", 200, 150, 400, 200).gameObject;
        car.levelComplete = Image(Make("levelComplete"), "levelComplete", 200, 150, 400, 200).gameObject;
        car.cameraUI = Image(Make("cameraUI"), "cameraUI", 0, 0, 800, 480).gameObject;
    }

    private static GameObject Make(string name, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        // A null parent leaves the object at the root of the scene.
        made.transform.parent = parent?.transform;
        return made;
    }

    /// <summary>A collider with a tag, some way ahead on the road.</summary>
    private static GameObject Thing(string name, string tag, float ahead)
    {
        GameObject thing = Make(name);
        thing.tag = tag;
        thing.transform.position = new Vector3(0, 0, ahead);
        // A bare Collider, so the host's enter, exit and hit commands can hand it to the scripts.
        thing.AddComponent<Collider>();
        return thing;
    }

    /// <summary>A plain object out of the way, for the scripts to copy.</summary>
    private static GameObject Prefab(string name)
    {
        GameObject prefab = Make(name);
        // Placed 1000 m below the road; it stays in the scene, active and findable by name.
        prefab.transform.position = new Vector3(0, -1000, 0);
        return prefab;
    }

    private static GameObject Music(GameObject player)
    {
        player.AddComponent<AudioSource>();
        player.AddComponent<MenuMusic>();
        return player;
    }

    private static GameObject Panel(string name)
    {
        // 800 wide and 420 high from the corner, ending where the tab row at y 420 begins.
        return Image(Make(name), name, 0, 0, 800, 420).gameObject;
    }

    private static GUIText Text(string name)
    {
        return Make(name).AddComponent<GUIText>();
    }

    private static GUITexture Image(GameObject shown, string image, float x, float y, float width, float height)
    {
        GUITexture texture = shown.AddComponent<GUITexture>();
        texture.texture = new Texture2D { name = image };
        // Objects given an image here stay at position zero, so the inset alone is their rect on
        // screen and what HitTest checks.
        texture.pixelInset = new Rect(x, y, width, height);
        return texture;
    }

    /// <summary>A button: its idle image and a pressed one, and a source for its click.</summary>
    private static Texture2D[] Pressable(GUITexture button)
    {
        button.gameObject.AddComponent<AudioSource>();
        // Index 0 is the image the button already shows, index 1 a new one with "Pressed" added to
        // its name, as "playPressed".
        return new[] { button.texture, new Texture2D { name = button.texture.name + "Pressed" } };
    }
}
