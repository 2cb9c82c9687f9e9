/*
 * Pauses a race from an on-screen button, or from the Escape key on Android. It shows the pause
 * menu, stops time and sends StopMusic to set objects. Awake reloads the sound setting and clears
 * the static ispaues flag.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour
{
    static PauseButton()
    {
    }

    public GUITexture pausebutton;
    public Texture2D[] pausebutton_tex;
    public PlayerCar_Script script;
    public GameObject car;
    public GameObject pauseMenu;
    public AudioClip click;
    public GameObject hbreak;
    [System.NonSerialized]
    public static bool ispaues = false;

    public virtual void Awake()
    {
        // Sound counts as on when the saved "sound" value is 0, which also covers a key never
        // saved.
        Sound.is_Sound_On = PlayerPrefs.GetInt("sound") == 0;
        // Static fields keep their value across scene loads, so each new scene starts unpaused
        // here.
        ispaues = false;
    }

    public virtual void Update()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touches.Length; i++)
            {
                if (Input.touches[i].phase == TouchPhase.Began)
                {
                    if (pausebutton.HitTest(Input.touches[i].position) == true)
                    {
                        pausebutton.texture = pausebutton_tex[1];
                        if (Sound.is_Sound_On)
                        {
                            audio.PlayOneShot(click);
                        }
                        ispaues = true;
                        pauseMenu.active = true;
                        hbreak.active = false;
                        // Deactivates this button's own game object, so its Update stops running
                        // until something turns it back on.
                        this.active = false;
                        // A time scale of 0 stops physics and time-based motion. Frame updates and
                        // GUI input still run.
                        Time.timeScale = 0;
                        GameObject.Find("truck").SendMessage("StopMusic");
                        GameObject.Find("GameCamera").SendMessage("StopMusic");
                        GameObject.Find("Hummer/WheelColliders/RL_WheelCollider").SendMessage("StopMusic");
                        GameObject.Find("Hummer/WheelColliders/RR_WheelCollider").SendMessage("StopMusic");
                    }
                }
                if (Input.touches[i].phase == TouchPhase.Ended)
                {
                    pausebutton.texture = pausebutton_tex[0];
                }
            }
        }
        // GetKey is true on every frame the key is held, so this runs again each frame. It needs
        // MainPlay.is_play and stops Hummer's music rather than truck's or GameCamera's. It leaves
        // ispaues, hbreak and this button as they are.
        if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
        {
            if (MainPlay.is_play)
            {
                pauseMenu.active = true;
                Time.timeScale = 0;
                GameObject.Find("Hummer").SendMessage("StopMusic");
                GameObject.Find("Hummer/WheelColliders/RL_WheelCollider").SendMessage("StopMusic");
                GameObject.Find("Hummer/WheelColliders/RR_WheelCollider").SendMessage("StopMusic");
            }
        }
    }

    public virtual void Main()
    {
    }
}
