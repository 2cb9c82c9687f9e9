using UnityEngine;

public class SkiddingScript : MonoBehaviour
{
    /// <summary>
    /// Set by the truck: 0 while braking, crashed or finished, 1 while the wheels roll free.
    /// </summary>
    [System.NonSerialized]
    public static int skidAt;

    public virtual void Main()
    {
    }
}
