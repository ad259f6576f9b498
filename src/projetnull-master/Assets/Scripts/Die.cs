/*
 * Calls Controller_pug.meurt when an object tagged pug enters this trigger.
 */
using UnityEngine;

public class Die : MonoBehaviour 
{

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.CompareTag("pug"))
		{
			other.gameObject.GetComponent<Controller_pug>().meurt();
		}
	}
}
