/*
 * Drives the in-level handbrake button: a touch that begins inside its rect shows the pressed
 * image and sets the shared static is_handbreak flag, and any touch that ends, on the button or
 * not, shows the idle image and clears it.
 */
using UnityEngine;

public class HandBrake : MonoBehaviour
{
    public GUITexture hbreak;
    public Texture2D[] hbreak_tex;
    [System.NonSerialized]
    public static bool is_handbreak = false;

    public virtual void Update()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touches.Length; i++)
            {
                // A touch that begins on the button holds the handbrake until a touch ends.
                if (Input.touches[i].phase == TouchPhase.Began)
                {
                    if (hbreak.HitTest(Input.touches[i].position) == true)
                    {
                        // hbreak_tex holds the idle image at index 0 and the pressed one at index
                        // 1.
                        hbreak.texture = hbreak_tex[1];
                        is_handbreak = true;
                    }
                }
                if (Input.touches[i].phase == TouchPhase.Ended)
                {
                    hbreak.texture = hbreak_tex[0];
                    is_handbreak = false;
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
