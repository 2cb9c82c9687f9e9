/*
 * Each instance is one main-menu button whose BtnType picks what a click does. Shop, settings,
 * credits and home show only their own panel among the four. Play loads level 1 and Exit quits.
 * Texture arrays hold the normal image at index 0 and the selected one at index 1, so each needs
 * at least two entries.
 */
using UnityEngine;

public class MenuBttns : MonoBehaviour
{
    /// <summary>
    /// Set per instance, so one script serves every button. Btn values not named in OnActionUp make
    /// a click do nothing.
    /// </summary>
    public Btn BtnType = Btn.Home;
    public GameObject homeMenu;
    public GameObject ShopMenu;
    public GameObject settingMenu;
    public GameObject CraditMenu;
    public GUITexture homeTexture;
    public GUITexture shopTexture;
    public GUITexture settingTexture;
    public GUITexture carditTexture;
    public GUITexture exitTexture;
    public Texture2D[] homeImg;
    public Texture2D[] shopImg;
    public Texture2D[] settingImg;
    public Texture2D[] craditImg;
    public Texture2D[] exitImg;
    public AudioClip click;
    [System.NonSerialized]
    public static bool is_credit = false;

    static MenuBttns()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touches.Length; i++)
            {
                if (Input.touches[i].phase == TouchPhase.Began)
                {
                }
            }
        }
    }

    /// <summary>
    /// Touch input in Update starts no action, so every button action comes through this mouse-up
    /// path.
    /// </summary>
    public virtual void OnMouseUp()
    {
        OnActionUp();
    }

    /// <summary>
    /// Puts all five buttons back to their normal image and plays the click. Every branch that
    /// calls this plays the sound exactly once.
    /// </summary>
    public virtual void deSelect()
    {
        homeTexture.texture = homeImg[0];
        shopTexture.texture = shopImg[0];
        settingTexture.texture = settingImg[0];
        carditTexture.texture = craditImg[0];
        exitTexture.texture = exitImg[0];
        if (Sound.is_Sound_On == true)
        {
            audio.PlayOneShot(click);
        }
    }

    /// <summary>
    /// Each panel branch calls deSelect before it sets its own button to the selected image. In the
    /// reverse order, deSelect would undo the highlight.
    /// </summary>
    public virtual void OnActionUp()
    {
        if (BtnType == Btn.Play)
        {
            // Play loads the scene straight away, with no deselect or click sound.
            Application.LoadLevel(1);
            return;
        }
        else if (BtnType == Btn.Home)
        {
            homeMenu.active = true;
            ShopMenu.active = false;
            settingMenu.active = false;
            CraditMenu.active = false;
            deSelect();
            homeTexture.texture = homeImg[1];
            // Calls updateValues on every component of PlayMenu/play that has it, such as
            // MainPlay's. Stored levels changed elsewhere then show on the bars when home is shown
            // again.
            GameObject.Find("PlayMenu/play").SendMessage("updateValues");
            return;
        }
        else if (BtnType == Btn.Setting)
        {
            homeMenu.active = false;
            ShopMenu.active = false;
            settingMenu.active = true;
            CraditMenu.active = false;
            deSelect();
            settingTexture.texture = settingImg[1];
            return;
        }
        else if (BtnType == Btn.Shop)
        {
            homeMenu.active = false;
            ShopMenu.active = true;
            settingMenu.active = false;
            CraditMenu.active = false;
            deSelect();
            shopTexture.texture = shopImg[1];
            return;
        }
        else if (BtnType == Btn.Credits)
        {
            homeMenu.active = false;
            ShopMenu.active = false;
            settingMenu.active = false;
            CraditMenu.active = true;
            deSelect();
            carditTexture.texture = craditImg[1];
            // Set here and never cleared in this class.
            is_credit = true;
            return;
        }
        else if (BtnType == Btn.Exit)
        {
            // deSelect plays the click before Quit runs.
            deSelect();
            exitTexture.texture = exitImg[1];
            Application.Quit();
            return;
        }
        else
        {
            return;
        }
    }

    public virtual void Main()
    {
    }
}
