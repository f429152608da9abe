/*
 * Runs a fixed account-opening sequence for the customer named in
 * GameManager.Instance.Customer_Name. Start parks ControllerBank at (50,50,50), shows that
 * customer's child under CustomersAcc and slides CustomersAcc in. Each iTween move names a
 * callback on this object, so CustMovComp, SnapComp, DocComp and IdComp run one after another, and
 * the Snap, Docu and IdCard clicks sit between them. Each callback re-enables one tk2dButton, and
 * each click disables it again. After the slip click, completion plays effects, and two seconds
 * later trueFunc raises the static next flag, which Update consumes once to move the camera and
 * swap the two controllers.
 */
using UnityEngine;

public class AccOpen : MonoBehaviour {
	public GameObject[] Drag;
	
	/// <summary>
	/// Static, so the flag outlives this instance. trueFunc sets it, and Update clears it on the
	/// first frame it reads true.
	/// </summary>
	public static bool next;
	
	/// <summary>
	/// Holds the index into Drag of the element that last got its drag components, or -1 before any
	/// call.
	/// </summary>
	int dragIndex;
	
	bool banker;
	
	// Update is called once per frame
	void Update () {
		// This is set again on every frame, so the landscape-left orientation holds for as long as
		// this scene runs.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if(next){
			// The flag is cleared before the moves so they run on one frame only.
			next = false;
			
			// The camera shifts to x 11.71. ControllerBank comes to the origin, and Controller
			// goes to (50,50,50), the same parking spot Start gave ControllerBank.
			GameObject.Find("tk2dCamera").transform.localPosition = new Vector3 (11.71f, 0, -10);
			GameObject.Find("ControllerBank").transform.localPosition = new Vector3 (0, 0,0);
			GameObject.Find ("Controller").transform.localPosition = new Vector3(50, 50, 50);
			
		}
	}
	
	
	/// <summary>
	/// Destroys ControllerBank, then loads the scene named 3CashCount.
	/// </summary>
	void delaying(){
		Destroy (GameObject.Find ("ControllerBank"));
		Application.LoadLevel ("3CashCount");
	}
	void Start () {
		GameObject.Find ("ControllerBank").transform.localPosition = new Vector3 (50, 50, 50);
		// CustomersAcc moves to local (1.09, 0) at speed 2.5 after 0.1 s. When it arrives, iTween
		// calls CustMovComp on this object and starts the chain.
		iTween.MoveTo (GameObject.Find ("CustomersAcc"), iTween.Hash ("x", 1.09f, "y", 0f, "speed", 2.5f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CustMovComp", "oncompletetarget", this.gameObject));
		//open acc customer
		if(GameManager.Instance.Customer_Name == "JOHN"){
			// Child order is JOHN 0, LEAH 1, SARA 2, ADAM 3, and completion uses the same mapping.
			// Any other name activates no child.
			GameObject.Find("CustomersAcc").transform.GetChild (0).gameObject.SetActive(true);
		}
		else if(GameManager.Instance.Customer_Name == "LEAH"){
			GameObject.Find("CustomersAcc").transform.GetChild (1).gameObject.SetActive(true);
		}
		else if(GameManager.Instance.Customer_Name == "SARA"){
			GameObject.Find("CustomersAcc").transform.GetChild (2).gameObject.SetActive(true);
		}
		else if(GameManager.Instance.Customer_Name == "ADAM"){
			GameObject.Find("CustomersAcc").transform.GetChild (3).gameObject.SetActive(true);
		}
		
		// dragIndex starts at -1 so the first AddDrag call uses Drag[0].
		dragIndex = -1;
		// Clears a true value that may remain in the static field, so Update does not move the
		// camera on the first frame.
		next = false;
		banker = false;
		
	}
	
	void CustMovComp(){
		// Snap grows to 0.5 with an elastic ease while it waits 1 s, then moves to (-0.979,
		// -1.88). Its arrival calls SnapComp.
		iTween.ScaleTo (GameObject.Find ("Snap"), iTween.Hash ("x", 0.5f, "y", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveTo (GameObject.Find ("Snap"), iTween.Hash ("x", -0.979f, "y", -1.88f, "speed", 2f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "SnapComp", "oncompletetarget", this.gameObject));
	}
	
	/// <summary>
	/// The button is only enabled here, after Snap stops, so Snap cannot be clicked while it is
	/// still moving.
	/// </summary>
	void SnapComp(){
		GameObject.Find("Indicators").transform.GetChild (0).gameObject.SetActive(true);
		GameObject.Find ("Snap").GetComponent<tk2dButton>().enabled = true;
		
	}
	
	/// <summary>
	/// The button and indicator 0 are turned off first. Snap then drops to y -3.88 with no
	/// callback, and Docu takes Snap's old spot after 1.4 s, ending in DocComp.
	/// </summary>
	void ClickSnap(){
		GameObject.Find ("Snap").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Indicators").transform.GetChild (0).gameObject.SetActive(false);
		iTween.MoveTo (GameObject.Find("Snap"), iTween.Hash ("y", -3.88f, "speed", 20f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));
		iTween.ScaleTo (GameObject.Find ("Docu"), iTween.Hash ("x", 0.4f, "y", 0.4f, "time", 0.5f, "delay", 0.8f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveTo (GameObject.Find ("Docu"), iTween.Hash ("x", -0.979f, "y", -1.88f, "speed", 2f, "delay", 1.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "DocComp", "oncompletetarget", this.gameObject));
	}
	
	/// <summary>
	/// Same step as SnapComp, for Docu.
	/// </summary>
	void DocComp(){
		GameObject.Find("Indicators").transform.GetChild (0).gameObject.SetActive(true);
		GameObject.Find ("Docu").GetComponent<tk2dButton>().enabled = true;
		
	}
	
	/// <summary>
	/// Same pattern as ClickSnap: Docu leaves, and IdCard scales to 0.2, moves to (-0.979, -1.88)
	/// and then calls IdComp.
	/// </summary>
	void ClickDoc(){
		GameObject.Find ("Docu").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Indicators").transform.GetChild (0).gameObject.SetActive(false);
		iTween.MoveTo (GameObject.Find("Docu"), iTween.Hash ("y", -3.88f, "speed", 20f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));
		
		
		iTween.ScaleTo (GameObject.Find ("IdCard"), iTween.Hash ("x", 0.2f, "y", 0.2f, "time", 0.5f, "delay", 0.8f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveTo (GameObject.Find ("IdCard"), iTween.Hash ("x", -0.979f, "y", -1.88f, "speed", 2f, "delay", 1.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "IdComp", "oncompletetarget", this.gameObject));
	}
	
	void IdComp(){
		GameObject.Find("Indicators").transform.GetChild (0).gameObject.SetActive(true);
		GameObject.Find ("IdCard").GetComponent<tk2dButton>().enabled = true;
		
	}
	
	/// <summary>
	/// Ends the click chain. IdCard returns to scale 1 at (1.361534, 1.300726) with no callback,
	/// and ObjToWritten grows to full size.
	/// </summary>
	void IdClick(){
		GameObject.Find ("IdCard").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Indicators").transform.GetChild (0).gameObject.SetActive(false);
		iTween.ScaleTo (GameObject.Find ("IdCard"), iTween.Hash ("x", 1f, "y", 1f, "time", 0.5f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveTo (GameObject.Find ("IdCard"), iTween.Hash ("x", 1.361534f, "y", 1.300726f, "speed",20f, "delay", 0f, "islocal", true, "easetype",iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));
		
		iTween.ScaleTo (GameObject.Find ("ObjToWritten"), iTween.Hash ("x", 1f, "y", 1f, "time", 0.5f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutElastic));
		
	}
	
	/// <summary>
	/// Hides indicator 1, not 0. The slip shrinks to zero over 0.7 s while it moves to (-0.93,
	/// 0.52), and its arrival calls completion.
	/// </summary>
	void SlipClick(){
		GameObject.Find ("Indicators").transform.GetChild (1).gameObject.SetActive (false);
		GameObject.Find ("slip").GetComponent<tk2dButton> ().enabled = false;
		iTween.MoveTo (GameObject.Find ("slip"), iTween.Hash ("x", -0.93f, "y", 0.52f, "speed", 12f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "completion", "oncompletetarget", this.gameObject));
		iTween.ScaleTo (GameObject.Find ("slip"), iTween.Hash ("x", 0f, "y", 0f, "time", 0.7f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		
	}
	
	void completion(){
		
		// Slides the active customer's child out to local x 10. Only the JOHN branch waits 0.1 s
		// first.
		if(GameManager.Instance.Customer_Name == "JOHN"){
			iTween.MoveTo (GameObject.Find("CustomersAcc").transform.GetChild (0).gameObject, iTween.Hash ("x", 10f, "speed",20f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));
		}
		else if(GameManager.Instance.Customer_Name == "LEAH"){
			iTween.MoveTo (GameObject.Find("CustomersAcc").transform.GetChild (1).gameObject, iTween.Hash ("x", 10f, "speed",20f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));
		}
		else if(GameManager.Instance.Customer_Name == "SARA"){
			iTween.MoveTo (GameObject.Find("CustomersAcc").transform.GetChild (2).gameObject, iTween.Hash ("x", 10f, "speed",20f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));
		}
		else if(GameManager.Instance.Customer_Name == "ADAM"){
			iTween.MoveTo (GameObject.Find("CustomersAcc").transform.GetChild (3).gameObject, iTween.Hash ("x", 10f, "speed",20f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));
		}
		
		
		
		// Random.Range with int bounds excludes the maximum, so this picks particle child 0, 1 or
		// 2.
		GameObject.Find("Particles").transform.GetChild (Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find ("ParSound").GetComponent<AudioSource>().Play();
		// trueFunc runs 2 s later, and the camera and controller moves happen on the next Update
		// after that.
		Invoke("trueFunc",2);
	
	}
	
	void trueFunc() {
		next = true;
		
		
	}
	
	/// <summary>
	/// dragIndex is advanced before use, so Drag needs more entries than the number of calls. The
	/// first call (dragIndex == 0) plays no task sound.
	/// </summary>
	public void AddDrag(){
		dragIndex++;
		// AccOpenDrag carries RequireComponent(BoxCollider), so Unity adds a BoxCollider here if
		// the object lacks one. This method adds components but does not activate the object.
		Drag[dragIndex].AddComponent<AccOpenDrag>();
		Drag[dragIndex].AddComponent<ScaleBtnEffect>();
		GameObject.Find("Particles").transform.GetChild (Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find ("ParSound").GetComponent<AudioSource>().Play();
		if(dragIndex != 0)
		GameObject.Find("TaskSounds").transform.GetChild (Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		
		
	}
	
	void OnNextBtn(){
		
	}
	
	
	
	
	
}
