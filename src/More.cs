/*
 * Opens a fixed store link in the browser when a touch begins on the button, with a click if sound
 * is on. The pressed image shows from that touch until any touch ends. Unlike the menu buttons, it
 * has no mouse path.
 */
using UnityEngine;

public class More : MonoBehaviour
{
    public GUITexture more;
    public Texture2D[] more_tex;
    public AudioClip click;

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
                    if (more.HitTest(Input.touches[i].position) == true)
                    {
                        more.texture = more_tex[1];
                        if (Sound.is_Sound_On)
                        {
                            audio.PlayOneShot(click);
                        }
                        Application.OpenURL("https://play.google.com/store/apps/developer?id=CYNELOR+-+Best+Racing+%26+Running+Top+Games");
                    }
                }
                // Any touch that ends resets the image, even one outside the button.
                if (Input.touches[i].phase == TouchPhase.Ended)
                {
                    more.texture = more_tex[0];
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
