/*
 * Toggles barrier and checkpoint objects when an object tagged AI or Player enters this object's
 * trigger; the other methods are empty.
 */
using UnityScript.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using System;

[System.Serializable]
public class BarrierCollider : MonoBehaviour
{
	public GameObject barrier;

	public GameObject barrier1;

	public GameObject CheckPoints;

	public GameObject ChkPoints7;

	public GameObject ChkPoints8;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider box)
	{
		if (box.gameObject.tag == "AI" || box.gameObject.tag == "Player")
		{
			// All five fields must be assigned, or the toggling stops at the first missing one.
			barrier.SetActive(false);
			barrier1.SetActive(true);
			CheckPoints.SetActive(true);
			ChkPoints7.SetActive(false);
			ChkPoints8.SetActive(false);
		}
	}

	public virtual void Main()
	{
	}
}
