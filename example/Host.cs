// The start: builds the menu (scene 0) on the engine stand-in and plays the phone and the physics,
// one command a line on standard input, at 30 frames a second, until the input ends.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Length of one frame in seconds; Wait turns seconds into frames by it, so "wait 1" runs 30
    /// frames and "wait 0.01" runs none.
    /// </summary>
    public const float Step = 1f / 30;
    private const SendMessageOptions Quiet = SendMessageOptions.DontRequireReceiver;
    /// <summary>
    /// Forward speed in metres per second that Frame gives the truck; Load sets it back to 0 on
    /// every scene load, so a new scene starts still.
    /// </summary>
    private static float speed;

    public static void Main()
    {
        Start(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A bad command, such as a missing word, an unparsable number or a name Find does not
            // return, throws here; it is reported on standard error and the next line is read.
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(line + ": " + e.Message);
            }
        }
    }

    /// <summary>The phone starts the game at the given scene, held flat and still.</summary>
    public static void Start(int level)
    {
        Application.platform = RuntimePlatform.Android;
        // Set before Engine.Load so that this load and every later one the scripts request also
        // reset the speed.
        Engine.sceneBuilder = Load;
        Time.timeScale = 1;
        // The tilt command later changes only y and keeps z at -1.
        Input.acceleration = new Vector3(0, 0, -1);
        Input.gyro.rotationRateUnbiased = Vector3.zero;
        Engine.Load(level);
        // One frame right away, so the new scene's scripts get Awake and Start before the first
        // command.
        Frame();
    }

    private static void Load(int level)
    {
        speed = 0;
        Scenes.Build(level);
    }

    public static void Run(string line)
    {
        // A blank line gives no words and falls to the default case, which prints the help.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.Length == 0 ? "" : word[0])
        {
            case "touch":
                Vector2 at = new Vector2(Number(word[1]), Number(word[2]));
                // The touch begins on one frame and ends on the next, so scripts that react to
                // Began and to Ended both see it; afterwards no touch is left.
                Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = at } };
                Frame();
                Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = at } };
                Frame();
                Input.touches = new Touch[0];
                break;
            case "click":
                // Find returns only active objects, so a button on a hidden panel cannot be
                // clicked and this throws.
                GameObject clicked = GameObject.Find(word[1]);
                clicked.SendMessage("OnMouseDown", null, Quiet);
                Frame();
                clicked.SendMessage("OnMouseUp", null, Quiet);
                Frame();
                break;
            case "tilt":
                Input.acceleration = new Vector3(0, Number(word[1]), -1);
                break;
            case "turn":
                Input.gyro.rotationRateUnbiased = new Vector3(0, Number(word[1]), 0);
                break;
            case "key":
                // The key counts as held for the given seconds, then as released for exactly one
                // frame.
                Input.held.Add(word[1]);
                Wait(Number(word[2]));
                Input.held.Remove(word[1]);
                Input.released.Add(word[1]);
                Frame();
                Input.released.Clear();
                break;
            case "speed":
                speed = Number(word[1]);
                break;
            case "enter":
            case "exit":
            case "hit":
                Meet(word[0], GameObject.Find(word[1]), GameObject.Find(word[2]));
                break;
            case "wait":
                Wait(Number(word[1]));
                break;
            case "show":
                Show();
                break;
            default:
                Console.Error.WriteLine("commands: touch X Y, click NAME, tilt Y, turn R, key K S, speed V, enter A B, exit A B, hit A B, wait S, show");
                break;
        }
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Step); i++)
        {
            Frame();
        }
    }

    /// <summary>One frame, with the truck moving ahead at the set speed and its front wheels
    /// turning to match (wheel radius 0.5 m).</summary>
    private static void Frame()
    {
        // Only a level scene has an object named truck; in the menu just the engine frame runs.
        GameObject truck = GameObject.Find("truck");
        if (truck != null)
        {
            PlayerCar_Script car = truck.GetComponent<PlayerCar_Script>();
            truck.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, speed);
            // There is no physics: the position moves by speed times frame length times timeScale,
            // so speed 15 gains 0.5 m a frame, and with timeScale 0 the truck stays put while
            // velocity still reports the speed.
            truck.transform.position += new Vector3(0, 0, speed * Step * Time.timeScale);
            // A 0.5 m wheel covers π m a turn, so rpm is speed / π × 60; speed 10 gives about 191
            // rpm.
            car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = speed * 60 / (float)Math.PI;
        }
        Engine.Frame(Step);
    }

    /// <summary>Two colliders meet, part or collide: each gets the message with the other.</summary>
    private static void Meet(string how, GameObject a, GameObject b)
    {
        string message = how == "enter" ? "OnTriggerEnter" : how == "exit" ? "OnTriggerExit" : "OnCollisionEnter";
        Collider first = a.GetComponent<Collider>(), second = b.GetComponent<Collider>();
        // On a hit each side gets a Collision whose one contact names the other collider; on enter
        // and exit it gets the other collider itself.
        a.SendMessage(message, how == "hit" ? Contact(second) : second, Quiet);
        b.SendMessage(message, how == "hit" ? Contact(first) : first, Quiet);
    }

    private static object Contact(Collider other)
    {
        return new Collision { contacts = new[] { new ContactPoint { otherCollider = other } } };
    }

    private static void Show()
    {
        Console.WriteLine("level " + Application.loadedLevel);
        // Only active objects are listed, so hidden panels and their children are left out.
        foreach (GameObject shown in GameObject.FindObjectsOfType(typeof(GameObject)))
        {
            GUIText text = shown.GetComponent<GUIText>();
            GUITexture image = shown.GetComponent<GUITexture>();
            Slider slider = shown.GetComponent<Slider>();
            if (text != null)
            {
                Console.WriteLine(shown.name + ": \"" + text.text + "\"");
            }
            if (image != null)
            {
                Rect r = image.GetScreenRect();
                Console.WriteLine(shown.name + ": " + image.texture?.name + " at " + r.x + "," + r.y + " size " + r.width + "x" + r.height);
            }
            if (slider != null)
            {
                Console.WriteLine(shown.name + ": slider " + slider.value);
            }
        }
        // GUI.labels is cleared at the start of each frame, so these are the labels of the last
        // frame run.
        foreach (string label in GUI.labels)
        {
            Console.WriteLine("label: " + label);
        }
    }
}
