using UnityEngine;

public class Sound : MonoBehaviour
{
    /// <summary>
    /// On until a script reads the saved "sound" value (0 or missing means on).
    /// </summary>
    [System.NonSerialized]
    public static bool is_Sound_On = true;

    public virtual void Main()
    {
    }
}
