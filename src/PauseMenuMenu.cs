/*
 * Works the pause menu's button that goes back to the main menu. A touch that begins on it sets
 * is_pause, plays the click if sound is on and loads level 0.
 */
using UnityEngine;

public class PauseMenuMenu : MonoBehaviour
{
    static PauseMenuMenu()
    {
    }

    public GUITexture menu;
    public GameObject hud;
    public Texture2D[] menu_tex;
    public GameObject menuItems;
    [System.NonSerialized]
    public static bool is_pause = false;
    public PlayerCar_Script script;
    public GameObject hummer;
    public GameObject pauseMenu;
    public AudioClip click;

    public virtual void Start()
    {
        // Reads the same "sound" flag as PauseButton: 0, or no value saved, means sound is on.
        Sound.is_Sound_On = PlayerPrefs.GetInt("sound") == 0;
    }

    public virtual void Update()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touches.Length; i++)
            {
                if (Input.touches[i].phase == TouchPhase.Began)
                {
                    if (menu.HitTest(Input.touches[i].position) == true)
                    {
                        menu.texture = menu_tex[1];
                        // Set before the scene load so the flag already holds when level 0 starts.
                        is_pause = true;
                        if (Sound.is_Sound_On)
                        {
                            audio.PlayOneShot(click);
                        }
                        Application.LoadLevel(0);
                    }
                }
                if (Input.touches[i].phase == TouchPhase.Ended)
                {
                    menu.texture = menu_tex[0];
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
