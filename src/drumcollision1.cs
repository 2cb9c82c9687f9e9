/*
 * Sets the static PlayerCar_Script.isCrashed flag when this object collides with anything tagged
 * "ground", and loads an audio clip when it starts.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class drumcollision1 : MonoBehaviour
{
	public AudioClip drumsound;
	
	public virtual void Start()
	{
		drumsound = ((AudioClip)Resources.Load("MetalBarrelHit"));
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		// Each contact point is checked, so one collision may set the flag several times; setting
		// it again changes nothing.
		foreach (ContactPoint contact in collision.contacts)
		{
			if (contact.otherCollider.tag.Equals("ground"))
			{
				PlayerCar_Script.isCrashed = true;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
