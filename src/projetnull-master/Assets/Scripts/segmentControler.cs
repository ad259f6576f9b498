/*
 * Reparents this object under segmentGenerator at Start. Each frame it reads that generator's
 * scrolling and scrollingSpeed and, while scrolling is on, moves left by scrollingSpeed units per
 * second.
 */
using UnityEngine;

public class segmentControler : MonoBehaviour {

	private float movingSpeed;
	
	// Use this for initialization
	void Start () {
	
		transform.parent = GameObject.Find ("segmentGenerator").transform;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (transform.parent.GetComponent<segmentGenerator>().scrolling)
		{
		
			movingSpeed = transform.parent.GetComponent<segmentGenerator> ().scrollingSpeed;
			float newPosition = transform.position.x - Time.deltaTime * movingSpeed;
			transform.position = new Vector3(newPosition, transform.position.y, transform.position.z);
		}

	}
}
