/*
 * Moves the object vertically through a looping list of y positions.
 */
using UnityEngine;
using System.Collections.Generic;

public class mouvementBlocY : MonoBehaviour {


	public List<float> positions ;
	public float tempsEntreDeuxPositions = 0.5f;
	private int i ;

	// Use this for initialization
	void Start () {
		i = 0 ;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(positions.Count > 0)
		{
			// Exact equality works because MoveTowards lands exactly on its target once it is
			// within one step.
			if (transform.position.y == positions[i]) {
				i ++;
				if(i >= positions.Count){
					i = 0;
				}
				
			}
			
			// Speed is the gap from the previous position divided by tempsEntreDeuxPositions, so
			// each leg takes that long; for example, 2 to 6 with 0.5 moves 8 units per second.
			transform.position = new Vector3(transform.position.x,Mathf.MoveTowards(transform.position.y, positions[i], Mathf.Abs(positions[i] - positions[(i + positions.Count - 1) % positions.Count]) / tempsEntreDeuxPositions * Time.deltaTime),transform.position.z);
		
		}

	}


}
