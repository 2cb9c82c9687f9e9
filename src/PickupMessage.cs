/*
 * Spawns a copy of prefabText each time any collider enters this trigger.
 */
using UnityEngine;

public class PickupMessage : MonoBehaviour
{
    public GameObject prefabText;

    public virtual void OnTriggerEnter()
    {
        Instantiate(prefabText);
    }

    public virtual void Main()
    {
    }
}
