/*
 * Runs the menu's play button and four upgrade bars. Start and any later call to updateValues read
 * four levels from PlayerPrefs and set each bar's width from them. A tap or click loads level 5
 * and sets is_play, which PauseButton reads.
 */
using UnityEngine;

public class MainPlay : MonoBehaviour
{
    public GUITexture btn;
    public Texture2D[] btnTexture;
    public GameObject loadingImg;
    public AudioClip click;
    public GUITexture engBar;
    public GUITexture susBar;
    public GUITexture TyrBar;
    public GUITexture FeulBar;

    /// <summary>
    /// Upgrade levels after clamping: at least 1, with no upper limit set here.
    /// </summary>
    internal int engValue;
    internal int susValue;
    internal int tyrValue;
    internal int feulValue;
    // Set when this button starts a level; PauseButton's Escape key works only after that.
    [System.NonSerialized]
    public static bool is_play = false;

    public virtual void Start()
    {
        updateValues();
    }

    public virtual void updateValues()
    {
        engValue = PlayerPrefs.GetInt("EngValue");
        susValue = PlayerPrefs.GetInt("SusValue");
        tyrValue = PlayerPrefs.GetInt("TyrValue");
        feulValue = PlayerPrefs.GetInt("FeulValue");
        // PlayerPrefs.GetInt gives 0 for a missing key, so a level never saved, like any level
        // below 1, becomes 1.
        if (engValue < 1)
        {
            engValue = 1;
        }
        if (susValue < 1)
        {
            susValue = 1;
        }
        if (tyrValue < 1)
        {
            tyrValue = 1;
        }
        if (feulValue < 1)
        {
            feulValue = 1;
        }

        // The width is negative and moves toward 0 as the level rises. At 800 pixels wide, level 1
        // gives 800 × -0.0375 × 4 = -120, level 5 gives 0, and levels above 5 give a positive
        // width.
        float engWall = ((Screen.width) * (-.0375f * (5 - engValue)));
        Rect engVal = engBar.pixelInset;
        engVal.width = engWall;
        engBar.pixelInset = engVal;

        // Suspension runs over ten levels at half the step. Level 1 gives 800 × -0.01875 × 9 =
        // -135 and level 10 gives 0.
        float susWall = ((Screen.width) * (-.01875f * (10 - susValue)));
        Rect susVal = susBar.pixelInset;
        susVal.width = susWall;
        susBar.pixelInset = susVal;

        float tyrWall = ((Screen.width) * (-.0375f * (5 - tyrValue)));
        Rect tyrVal = TyrBar.pixelInset;
        tyrVal.width = tyrWall;
        TyrBar.pixelInset = tyrVal;

        float feulWall = ((Screen.width) * (-.0375f * (5 - feulValue)));
        Rect feulVal = FeulBar.pixelInset;
        feulVal.width = feulWall;
        FeulBar.pixelInset = feulVal;
        Debug.Log("Call Func" + engValue);
    }

    public virtual void Update()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touches.Length; i++)
            {
                if (Input.touches[i].phase == TouchPhase.Began)
                {
                    // Only a touch that begins inside the button counts. That touch also sends
                    // showAd to the object named AdvertisementManager, which the mouse path does
                    // not.
                    if (btn.HitTest(Input.touches[i].position) == true)
                    {
                        btn.texture = btnTexture[1];
                        if (Sound.is_Sound_On)
                        {
                            audio.PlayOneShot(click);
                        }
                        GameObject.Find("AdvertisementManager").SendMessage("showAd");
                        is_play = true;
                        Application.LoadLevel(5);
                    }
                }
                // Any touch that ends, on the button or elsewhere, puts back the normal texture.
                if (Input.touches[i].phase == TouchPhase.Ended)
                {
                    btn.texture = btnTexture[0];
                }
            }
        }
    }

    public virtual void OnMouseUp()
    {
        if (Sound.is_Sound_On)
        {
            audio.PlayOneShot(click);
        }
        is_play = true;
        Application.LoadLevel(5);
    }

    public virtual void Main()
    {
    }
}
