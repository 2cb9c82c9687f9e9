using UnityEngine;

public class PickupController : MonoBehaviour
{
    private int spawnPoint = 0;

    /// <summary>
    /// Moves the collected pickup to the next of this object's children (the spawn points) that is
    /// not where it was.
    /// </summary>
    public virtual void Collected(GameObject pickup)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            spawnPoint = (spawnPoint + 1) % transform.childCount;
            if (transform.GetChild(spawnPoint).position != pickup.transform.position)
            {
                break;
            }
        }
        pickup.transform.position = transform.GetChild(spawnPoint).position;
    }

    public virtual void Main()
    {
    }
}
