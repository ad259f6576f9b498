/*
 * Builds a horizontally tiling background for each prefab in plans and recycles the tiles as they
 * scroll off the left edge. Start places enough copies side by side to cover the screen and
 * records them per prefab in activePlans. scrollControler on each copy moves it left while
 * scrolling is true. Update moves any tile that is fully past the left border to just right of the
 * tile before it in the list.
 */
using UnityEngine;
using System.Collections.Generic;


public class parallaxGenerator : MonoBehaviour {

	public List<GameObject> plans;

	[HideInInspector]
	public Dictionary<GameObject, List<GameObject>> activePlans;
	[HideInInspector]
	public bool scrolling;
	[HideInInspector]
		
	public float speedMultiplicator;

	public GameObject camera;

	private Vector3 leftTopBorder;
	private Vector3 rightBottomBorder;
	
	// Use this for initialization
	void Start () {
		scrolling = true;
		
		activePlans = new Dictionary<GameObject, List<GameObject>>();
	
		// The borders are captured only once here; Update reuses them.
		leftTopBorder = Camera.main.ViewportToWorldPoint (new Vector3 (0, 1));
		rightBottomBorder = Camera.main.ViewportToWorldPoint (new Vector3 (1, 0));
		
		float screenWidth = rightBottomBorder.x - leftTopBorder.x;
		

		foreach (GameObject plan in plans) 
		{
			float planWidth = plan.renderer.bounds.extents.x;
			float planHeight = plan.renderer.bounds.extents.y;
			
			// Extents are half sizes, so this is the screen width over the tile width plus one; a
			// screen of 20 with extents of 4 gives 2 + 1 = 3 tiles.
			int numberOfInstances = (int)(screenWidth*2/(planWidth*2)) + 1;


			if (numberOfInstances < 2){
				numberOfInstances = 2 ;
			}

			
			
			activePlans.Add (plan, new List<GameObject> ());
			for (int j = 0; j < numberOfInstances; j++) 
			{
				GameObject planInstance = (GameObject)Instantiate (plan);
				
				float xPos = leftTopBorder.x + planWidth + planWidth * 2 * j ;
				float yPos = rightBottomBorder.y + planHeight;
				
				planInstance.transform.position = new Vector3(xPos, yPos, planInstance.transform.position.z);
				
				activePlans[plan].Add(planInstance);
			}

			
			
			
		}
	}

	void Update () {
		
		foreach (KeyValuePair<GameObject, List<GameObject>> activePlan in activePlans) 
		{
		
			for(int i = 0 ; i < activePlan.Value.Count ; i ++)
			{
				GameObject plan = activePlan.Value[i] ;
				if(plan.transform.position.x + plan.renderer.bounds.extents.x < leftTopBorder.x)
				{
					
					int previousIndex = i - 1;
					if (previousIndex < 0)
					{
						// The first tile wraps to the last one, so each list acts as a ring.
						previousIndex = activePlan.Value.Count - 1;
					}
					
					plan.transform.position = 
						new Vector3(
						activePlan.Value[previousIndex].transform.position.x + 2 * plan.renderer.bounds.extents.x, 
						 plan.transform.position.y,
						 plan.transform.position.z
						 );
					
				}
			}

		}
		
	}
}
