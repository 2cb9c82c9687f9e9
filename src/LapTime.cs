using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lap timing: leaving the trigger starts the clock, and entering it again records the lap just
/// shown.
/// </summary>
public class LapTime : MonoBehaviour
{
    public Font font;
    private object startTimer;
    private int Timer;
    private int roundedTimer;
    private object Current;
    private int displaySeconds;
    private int displayMinutes;
    private object Last;
    private int LastMinutes;
    private int LastSeconds;
    private object Best;
    private int BestMinutes;
    private int BestSeconds;
    private object Lastlap;

    public virtual void OnTriggerExit(Collider car)
    {
        startTimer = Time.time;
    }

    public virtual void OnTriggerEnter(Collider car)
    {
        LastMinutes = displayMinutes;
        LastSeconds = displaySeconds;
        // Lap length in whole seconds, e.g. 1 min 25 s gives 85.
        Lastlap = LastMinutes * 60 + LastSeconds;
    }

    /// <summary>
    /// Works the running lap out of the clock as minutes and seconds and draws it (mm:ss) with its
    /// font, the last lap beside it. Nothing shows before the clock first starts.
    /// </summary>
    public virtual void OnGUI()
    {
        if (startTimer == null)
        {
            return;
        }
        roundedTimer = (int)(Time.time - (float)startTimer);
        displayMinutes = roundedTimer / 60;
        displaySeconds = roundedTimer % 60;
        Current = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
        Last = string.Format("{0:00}:{1:00}", LastMinutes, LastSeconds);
        GUIStyle style = new GUIStyle();
        style.font = font;
        GUI.Label(new Rect(10, 10, 300, 30), "Lap " + Current + "  Last " + Last, style);
    }

    public virtual void Main()
    {
    }
}
