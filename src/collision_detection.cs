/*
 * Prints a debug message when a collider tagged "ground" enters this object's trigger collider.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class collision_detection : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerEnter(Collider col)
	{
		// Any other tag is ignored.
		if (col.transform.tag == "ground")
		{
			MonoBehaviour.print("ontriger enter");
		}
	}
	
	public virtual void Main()
	{
	}
}
