using UnityEngine;

/// <summary>
/// OnMouseDown, OnMouseDrag and OnMouseUp only fire on objects with a collider.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class AccOpenDrag : MonoBehaviour {
	
	/// <summary>
	/// Drag helper. While held, the piece draws on top and its target, the object named "P" plus
	/// this name, shows at half alpha. A tk2dSprite is needed on both.
	/// </summary>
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
		
		// The offset keeps the grab point under the cursor instead of snapping the piece's centre
		// to it.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z)); //seting offset vector
		gameObject.GetComponent<tk2dSprite> ().SortingOrder = 50; //assigning sorting order of object to 50 so that it shows above other objects
		GameObject.Find("P"+gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1,1,1,0.5f);
		
		
		
		GameObject.Find("TouchSound").GetComponent<AudioSource>().Play();
		
		// Tweens on the piece are paused so they do not fight the drag; OnMouseUp resumes them.
		iTween.Pause(this.gameObject);
		
		
		if (ActionDownEvent != null)
			ActionDownEvent ();
		
	}
	
	void OnEnableFalse(){ //call when mouse released from object and piece is on right place
		
		gameObject.transform.localPosition = Pos;
		Destroy(gameObject.GetComponent<AccOpenDrag>());
		Destroy(gameObject.GetComponent<BoxCollider>());
		Destroy(gameObject);
		
	}
	
	void OnMouseDrag(){ //call when mouse movrd with pressed condition on object
		
		
		Vector3 v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z); //current screen position of target piece
      	Vector3 v3Pos = Camera.main.ScreenToWorldPoint(v3) + offset; //current world position of target piece
		// z is forced to 0 so the piece stays on the sprite plane.
		gameObject.transform.position = new Vector3(v3Pos.x, v3Pos.y, 0); //assignment of position
		
		distance = Vector3.Distance(gameObject.transform.position, GameObject.Find("P"+gameObject.transform.name).transform.position); //distance between object and linked box of object
		
		if (ActionMoveEvent != null)
			ActionMoveEvent ();
		
	}
	
	void OnMouseUp(){
		
		Cursor.visible = true;
		
		gameObject.GetComponent<tk2dSprite> ().SortingOrder = Sort; //reassignment of sorting order
		// This class has no drop check, so on release the piece always returns to Pos and the
		// target is hidden again.
		gameObject.transform.localPosition = Pos; //reassignment of position
		
		GameObject.Find("P"+gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		
		iTween.Resume(this.gameObject);
		
		//mouse relese action occured...
		if (ActionUpEvent != null)
			ActionUpEvent ();
		
	} 
	#endregion
	
}
