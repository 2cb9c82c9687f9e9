using UnityEngine;

/// <summary>
/// Touch steering. The truck runs on tilt steering, so the scripts only switch this on and off by
/// the "steering" setting.
/// </summary>
public class dumpertuchsteering : MonoBehaviour
{
    public virtual void Main()
    {
    }
}
