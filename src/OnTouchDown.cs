/*
 * Writes a fixed debug log line when this object's collider gets a mouse press.
 */
using UnityEngine;

public class OnTouchDown : MonoBehaviour
{
    public GameObject LeftButton;
    public GameObject RightButton;

    public virtual void OnMouseDown()
    {
        Debug.Log("You touched the left button");
    }

    public virtual void Main()
    {
    }
}
