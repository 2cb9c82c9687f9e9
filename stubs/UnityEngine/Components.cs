// Stand-in for the Unity engine: the components that the scripts use. Images and text are kept
// for the host to show; sounds print a line on standard output; wheels and bodies hold the values
// that the scripts and the host set, with no physics behind them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture2D : Object { }

    public class AudioClip : Object { }

    public class Font : Object { }

    public class GUITexture : Behaviour
    {
        public Texture2D texture;
        public Rect pixelInset;

        /// <summary>The rect on screen: the position times the screen size, plus the inset.</summary>
        public Rect GetScreenRect()
        {
            return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }

        public bool HitTest(Vector2 screenPosition)
        {
            Rect r = GetScreenRect();
            return screenPosition.x >= r.x && screenPosition.x < r.x + r.width && screenPosition.y >= r.y && screenPosition.y < r.y + r.height;
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class GUIStyle
    {
        public Font font;
    }

    public static class GUI
    {
        /// <summary>The labels drawn this frame, for the host to show.</summary>
        public static List<string> labels = new List<string>();

        public static void Label(Rect position, string text, GUIStyle style) { labels.Add(text); }
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound: " + name + " plays");
        }

        public void Stop()
        {
            if (isPlaying)
            {
                Console.WriteLine("sound: " + name + " stops");
            }
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + name + " plays " + clip?.name);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, centerOfMass;
        public float drag;
    }

    public class Collider : Component { }

    public struct JointSpring
    {
        public float targetPosition;
    }

    public struct WheelFrictionCurve
    {
        public float extremumSlip;
    }

    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle, rpm;
        public JointSpring suspensionSpring;
        public WheelFrictionCurve forwardFriction;
    }

    public struct ContactPoint
    {
        public Collider otherCollider;
    }

    public class Collision
    {
        public ContactPoint[] contacts;
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }
}
