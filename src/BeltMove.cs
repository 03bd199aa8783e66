/*
 * Scrolls this object at speed units per second while the shared PauseBelt flag is false, snapping
 * it back to initialDistance once it passes resetDistance, so the belt loops.
 */
using UnityEngine;

public class BeltMove : MonoBehaviour {

	public float speed;
	public float resetDistance;
	public float initialDistance;
	private bool isVertical=false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		var Speed = speed * Time.deltaTime;

		if(StaticVariables.PauseBelt == false)
		{
			if(isVertical)
			{
				transform.Translate(Vector3.down*Speed);
				if(transform.position.y < resetDistance)
				{
					transform.position = new Vector3(transform.position.x,initialDistance,transform.position.z);
				}
			}
			else
			{
				transform.Translate(Vector3.right*Speed);
				// Translate moves in local space, but the limit is checked on the world x; e.g.
				// speed 100 at 0.02 s per frame moves 2 units per frame.
				if(transform.position.x > resetDistance)
				{
					transform.position = new Vector3(initialDistance,transform.position.y,transform.position.z);
				}
			}
		}
	}
}
