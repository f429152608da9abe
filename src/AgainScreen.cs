/*
 * Runs a glue-and-screen assembly step. Start picks Mob1's sprite from GameManager.Instance.mobC
 * and makes Drag[0] draggable. PGun clicks go to BtnClicked: the first click lays Glue1 and Gun1
 * resets the gun, and the second lays Glue2 and Gun2 hides the gun and activates the next drag
 * piece. Once the dragged screen reaches its slot, AgainScreenDrag sets the static next flag,
 * which Update turns into effects and a NextBtn slide-in.
 */
using UnityEngine;

public class AgainScreen : MonoBehaviour {
	public GameObject[] Drag;
	
	/// <summary>
	/// AgainScreenDrag sets this flag, and Update consumes it once.
	/// </summary>
	public static bool next;
	
	int dragIndex;
	
	bool glue1Laid;
	
	// Update is called once per frame
	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if(next){
			next = false;
			GameObject.Find("Particles").transform.GetChild (Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find ("ParSound").GetComponent<AudioSource>().Play();
			GameObject.Find("TaskSounds").transform.GetChild (Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
			// Slides NextBtn to (3.33, -1.78) with spring easing.
			iTween.MoveTo (GameObject.Find("NextBtn"), iTween.Hash ("x", 3.33f, "y", -1.78f, "speed", 6f, "Delay", 1.1f, "islocal", true, "easetype", iTween.EaseType.spring));
		}
	}
	
	// Use this for initialization
	void Start () {
		
		// Only mobC values 1 and 2 change Mob1's sprite. Any other value leaves it unchanged.
		if(GameManager.Instance.mobC == 1){
			GameObject.Find("Mob1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Mob1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("pinkc"));
		}
		else if(GameManager.Instance.mobC == 2){
			GameObject.Find("Mob1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Mob1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bluec"));
		}
		
		dragIndex = -1;
		// Calling AddDrag right after resetting dragIndex shows Drag[0] at start.
		AddDrag();
		glue1Laid = false;
		next = false;
		
	}
	
	/// <summary>
	/// Unlike the account scene, this activates the piece before adding AgainScreenDrag and
	/// ScaleBtnEffect. Start and Gun2 each advance the index once, so those two calls use Drag[0]
	/// and Drag[1].
	/// </summary>
	public void AddDrag(){
		dragIndex++;
		Drag[dragIndex].SetActive(true);
		Drag[dragIndex].AddComponent<AgainScreenDrag>();
		Drag[dragIndex].AddComponent<ScaleBtnEffect>();
		GameObject.Find("Particles").transform.GetChild (Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find ("ParSound").GetComponent<AudioSource>().Play();
		if(dragIndex != 0)
		GameObject.Find("TaskSounds").transform.GetChild (Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		
	}
	
	void BtnClicked(){
		
		// Turns off the button and its scale effect so the gun cannot be clicked again while it
		// moves. Only Gun1 turns them back on.
		GameObject.Find ("PGun").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("PGun").GetComponent<ScaleBtnEffect>().enabled = false;
		
		// glue1Laid records which strip is next: false lays Glue1 and returns the gun through Gun1,
		// true lays Glue2 and ends in Gun2.
		if(glue1Laid == false){
			glue1Laid = true;
			iTween.MoveTo (GameObject.Find("PGun"), iTween.Hash ("y", -2.79f, "speed", 2f, "Delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "Gun1", "oncompletetarget", this.gameObject));
			iTween.ScaleTo (GameObject.Find("Glue1"), iTween.Hash ("y", 2.4f, "speed", 1.16f, "easetype", iTween.EaseType.linear));
		}
		else if(glue1Laid == true){
			iTween.MoveTo (GameObject.Find("PGun"), iTween.Hash ("y", -2.79f, "speed", 2f, "Delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "Gun2", "oncompletetarget", this.gameObject));
			iTween.ScaleTo (GameObject.Find("Glue2"), iTween.Hash ("y", 2.4f, "speed", 1.16f, "easetype", iTween.EaseType.linear));
		}
	}
	
	void Gun1(){
		// The Vector2 converts to a Vector3 with z = 0, which puts the gun back at its resting
		// spot.
		GameObject.Find("PGun").transform.localPosition = new Vector2(-0.88f, 1.43f);
		GameObject.Find ("PGun").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find ("PGun").GetComponent<ScaleBtnEffect>().enabled = true;
	}
	
	void Gun2(){
		// After the second strip the gun is hidden, so BtnClicked cannot run a third time through
		// it.
		GameObject.Find("PGun").SetActive(false);
		AddDrag();
	}
	
	void OnNextBtn(){
		// Loads the scene at build index 6.
		Application.LoadLevel(6);
	}
}
