/*
 * Prints a debug message when this object collides with anything tagged "ground".
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class woodcollision : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		foreach (ContactPoint contact in collision.contacts)
		{
			// One message is printed for each matching contact, so a single collision can log more
			// than once.
			if (contact.otherCollider.tag.Equals("ground"))
			{
				MonoBehaviour.print("collide");
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
