/*
 * Calls Controller_pug.fini when an object tagged pug enters this trigger.
 */
using UnityEngine;

public class End : MonoBehaviour 
{

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.CompareTag("pug"))
		{
			other.gameObject.GetComponent<Controller_pug>().fini();
		}
	}
}
