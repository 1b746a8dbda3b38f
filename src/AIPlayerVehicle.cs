/*
 * Retags two collider objects from trigger contacts: touching anything tagged "dontAvoidMe" gives
 * both that tag, and any trigger exit sets both back to "AvoidMe".
 */
using System;
using UnityEngine;

[Serializable]
public class AIPlayerVehicle : MonoBehaviour
{
	public GameObject Collider1;

	public GameObject Collider2;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{	
		if (other.gameObject.transform.tag == "dontAvoidMe")
		{
			Collider1.transform.tag = "dontAvoidMe";
    		Collider2.transform.tag = "dontAvoidMe";
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{	
		if (other.gameObject.transform.tag == "dontAvoidMe")
		{
			Collider1.transform.tag = "dontAvoidMe";
    		Collider2.transform.tag = "dontAvoidMe";
		}
	}

	/// <summary>
	/// Runs on every exit, whatever the other collider's tag is.
	/// </summary>
	public virtual void OnTriggerExit(Collider other)
	{
			Collider1.transform.tag = "AvoidMe";
    		Collider2.transform.tag = "AvoidMe";
	}
}
