using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class AgainScreenDrag : MonoBehaviour {
	
	private Vector3 screenPoint; //to store position of object
	private Vector3 offset; //to store distance between mouse position and object position
	
	
	public Vector3 Pos; //object current position to store
	
	public Vector3 cPos; //object linked box to drop the object
	
	
	
	//listener for piece mouse 
	public event System.Action ActionDownEvent; //listener when mouse pressed on piece
	public event System.Action ActionMoveEvent; //listener when mouse pressed and moved
	public event System.Action ActionUpEvent; //listener when mouse released from piece
	
	public int Sort; //sorting order of object
	
	// Use this for initialization
	void Start () {
		Pos = transform.localPosition; // asinig current position to Pos
		Sort = GetComponent<tk2dSprite>().SortingOrder; //assign current sorting order to Sort
		coloring = false;
		
	}
	
	int sampled;
	// Update is called once per frame
	void Update () {
	} 
	
	float distance; //distance to drop in box
	
	#region NGUI Controls
	
	public static bool coloring; 
	
	void OnMouseDown(){ //call when mouse pressed on object and .cs execute conditions
		
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z)); //seting offset vector
		gameObject.GetComponent<tk2dSprite> ().SortingOrder = 50; //assigning sorting order of object to 50 so that it shows above other objects
		GameObject.Find("P"+gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1,1,1,0.5f);
		
		
		
		GameObject.Find("TouchSound").GetComponent<AudioSource>().Play();
		
		iTween.Pause(this.gameObject);
		
		
		if (ActionDownEvent != null)
			ActionDownEvent ();
		
	}
	
	void OnEnableFalse(){ //call when mouse released from object and piece is on right place
		
		gameObject.transform.localPosition = Pos;
		Destroy(gameObject.GetComponent<AgainScreenDrag>());
		Destroy(gameObject.GetComponent<BoxCollider>());
		Destroy(gameObject);
		
	}
	
	void OnMouseDrag(){ //call when mouse movrd with pressed condition on object
		
		
		Vector3 v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z); //current screen position of target piece
      	Vector3 v3Pos = Camera.main.ScreenToWorldPoint(v3) + offset; //current world position of target piece
		gameObject.transform.position = new Vector3(v3Pos.x, v3Pos.y, 0); //assignment of position
		
		distance = Vector3.Distance(gameObject.transform.position, GameObject.Find("P"+gameObject.transform.name).transform.position); //distance between object and linked box of object
		// Drop test: within 0.5 world units of its "P" target, the piece counts as placed during
		// the drag itself, without waiting for release.
		if(distance <0.5f){
			GameObject.Find("P"+gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1,1,1,1); //if distance is too small so object placed correctly and the linked box is shown fully
			// "P" + "Gun" is PGun, so placing the gun enables the button that
			// AgainScreen.BtnClicked responds to.
			if(gameObject.transform.name == "Gun"){
				GameObject.Find ("P"+gameObject.transform.name).GetComponent<tk2dButton>().enabled = true;
				GameObject.Find ("P"+gameObject.transform.name).GetComponent<ScaleBtnEffect>().enabled = true;
			}
			// Placing the screen removes both glue strips and raises AgainScreen.next, which
			// brings in the next button.
			if(gameObject.transform.name == "screen"){
				GameObject.Find ("Glue1").SetActive(false);
				GameObject.Find ("Glue2").SetActive(false);
				AgainScreen.next = true;
			}
			
			// The piece is destroyed here, so its OnMouseUp no longer runs and the target keeps
			// full alpha.
			OnEnableFalse();
		}
		
		
		if (ActionMoveEvent != null)
			ActionMoveEvent ();
		
	}
	
	void OnMouseUp(){
		
		Cursor.visible = true;
		
		gameObject.GetComponent<tk2dSprite> ().SortingOrder = Sort; //reassignment of sorting order
		gameObject.transform.localPosition = Pos; //reassignment of position
		
		// A release away from the target hides the target again.
		GameObject.Find("P"+gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		
		iTween.Resume(this.gameObject);
		
		//mouse relese action occured...
		if (ActionUpEvent != null)
			ActionUpEvent ();
		
	} 
	#endregion
	
}
