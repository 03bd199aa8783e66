/*
 * Lets UI items be dragged with the mouse: BeginDrag records the item and its local position, Drag
 * makes it follow the cursor, and EndDrag tweens it back to that position. Items tagged NotMove
 * are ignored.
 */
using UnityEngine;

public class ItemsDrag : MonoBehaviour {
	private GameObject imageToMove;

	Vector3 ItemPos;
	
	
	


	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

	}


	public void BeginDrag (RectTransform image) {
		if (image.gameObject.tag != "NotMove" && imageToMove == null ) {
     
     ItemPos = image.transform.localPosition;
       
			imageToMove = image.gameObject;
		}
	}
	
	
	public void Drag (RectTransform image) {
     
		if (image.tag != "NotMove" && imageToMove) {
			imageToMove.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f));

		}
	}
	
	public void EndDrag (RectTransform image) {
	  
     if(image.tag != "NotMove"){
       if(imageToMove != null){
      
      iTween.MoveTo(imageToMove , iTween.Hash("position" , ItemPos , "time" ,.25f, "easeType" , iTween.EaseType.linear, "islocal" ,true ));
      
      }
       
		
     }

     // Cleared even for NotMove items, so the next BeginDrag can pick up a new item.
     imageToMove = null;
	}
}
