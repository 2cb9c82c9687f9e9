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

    public virtual void Main()
    {
    }
}
