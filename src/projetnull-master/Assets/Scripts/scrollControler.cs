/*
 * Moves the object left at movingSpeed times the generator's speedMultiplicator per second while
 * parallaxGenerator.scrolling is true.
 */
using UnityEngine;

public class scrollControler : MonoBehaviour {

	public float movingSpeed;

	// Use this for initialization
	void Start () {
		
		// Update reads scrolling and speedMultiplicator through this parent.
		transform.parent = GameObject.Find ("parallaxGenerator").transform;
	}
	
	// Update is called once per frame
	void Update () {

		if (transform.parent.GetComponent<parallaxGenerator>().scrolling) {
			
			float newPosition = transform.position.x - Time.deltaTime * movingSpeed * transform.parent.GetComponent<parallaxGenerator>().speedMultiplicator;

		
		
			
			transform.position = new Vector3(newPosition, transform.position.y, transform.position.z);

		}
	}
}
