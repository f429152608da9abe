/*
 * Runs a voltmeter check. Start sets Mob1's sprite from mobC, slides Select, and activates Drag[0]
 * with VoltBeforeDrag. VoltCheck counts the meter text up in a coroutine, and the static solder
 * flag picks the outcome. If solder is true, the count reaches about 20.4 and next is raised,
 * which Update turns into effects and NextBtn. If it is false, the count stops near 15.3, Select2
 * is shown, and 3 s later Oncomp resets the meter and adds the next drag piece. SolderingCmp moves
 * the soldering gun and then also adds a drag piece.
 */
using UnityEngine;
using System.Collections;

public class BeforeVolt : MonoBehaviour {
	
	public GameObject[] Drag;
	
	/// <summary>
	/// Both flags are static and reset in Start. next is consumed by Update, and solder is read by
	/// vlt to pick its branch.
	/// </summary>
	public static bool next, solder;
	
	int dragIndex;
	
	public tk2dTextMesh meter;
	
	bool banker;
	
	// Update is called once per frame
	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if(next){
			next = false;
			GameObject.Find("Particles").transform.GetChild (Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find ("ParSound").GetComponent<AudioSource>().Play();
			GameObject.Find("TaskSounds").transform.GetChild (Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
			iTween.MoveTo (GameObject.Find("NextBtn"), iTween.Hash ("x", 3.33f, "y", -1.78f, "speed", 6f, "Delay", 1.1f, "islocal", true, "easetype", iTween.EaseType.spring));
		}
	}
	
	// Use this for initialization
	void Start () {
		dragIndex = -1;
		if(GameManager.Instance.mobC == 1){
			GameObject.Find("Mob1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Mob1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("pinkc"));
		}
		else if(GameManager.Instance.mobC == 2){
			GameObject.Find("Mob1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Mob1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bluec"));
		}
		iTween.MoveTo (GameObject.Find("Select"), iTween.Hash ("y", 4.97f, "speed", 6f, "Delay", 1.5f, "islocal", true, "easetype", iTween.EaseType.spring));
		AddDrag();
		next = false;
		solder = false;
	}
	
	/// <summary>
	/// Each call moves to the next Drag element. Start, Oncomp and soldComp each call it once per
	/// run.
	/// </summary>
	public void AddDrag(){
		dragIndex++;
		Drag[dragIndex].SetActive(true);
		Drag[dragIndex].AddComponent<VoltBeforeDrag>();
		Drag[dragIndex].AddComponent<ScaleBtnEffect>();
		GameObject.Find("Particles").transform.GetChild (Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find ("ParSound").GetComponent<AudioSource>().Play();
		if(dragIndex != 0)
		GameObject.Find("TaskSounds").transform.GetChild (Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		
	}
	
	#region Voltmeter
	public  void VoltCheck(){
		StartCoroutine(vlt());
	}
	IEnumerator vlt(){
		if(solder){
			// i steps by 0.51 while it stays at or below 20.5. That gives 41 updates (0 up to
			// 40×0.51 = 20.4), about 1.2 s at 0.03 s each.
			for(float i = 0;i<=20.5f;i+=0.51f){
			yield return new WaitForSeconds(0.03f);
			meter.text = i.ToString();
			}
			yield return new WaitForSeconds(0.9f);
			iTween.MoveTo (GameObject.Find("pointer+"), iTween.Hash ("x", -0.542593f, "y", -2.362329f, "time", 1.2f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.spring));
			iTween.MoveTo (GameObject.Find("pointer-"), iTween.Hash ("x", -1.074869f, "y",  -1.784981f, "time", 1.2f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.spring));
			// Only this branch raises next, so only the soldered case brings in NextBtn.
			next = true;
		}else{
			// 15.5 / 0.51 ≈ 30.4, so the count stops at 30 steps, about 15.3, after 31 updates.
			for(float i = 0;i<=15.5f;i+=0.51f){
				yield return new WaitForSeconds(0.03f);
				meter.text = i.ToString();
			}
			yield return new WaitForSeconds(0.9f);
			iTween.MoveTo (GameObject.Find("pointer+"), iTween.Hash ("x", -0.542593f, "y", -2.362329f, "time", 1.2f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.spring));
			iTween.MoveTo (GameObject.Find("pointer-"), iTween.Hash ("x", -1.074869f, "y",  -1.784981f, "time", 1.2f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.spring));
			iTween.MoveTo(GameObject.Find("Select2"), iTween.Hash ("y", -0.18f, "time", 1.2f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));
			// Oncomp runs 3 s later, after the pointers and Select2 have had time to settle.
			Invoke("Oncomp",3);
		}
	
	}
	
	void Oncomp(){
		iTween.MoveTo(GameObject.Find("Select2"), iTween.Hash ("y", 4.79f, "time", 1.2f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));
		// Resets the display before the next piece becomes draggable.
		meter.text = "00";
		AddDrag();
	}
	
	#endregion
	
	public void SolderingCmp(){
		// The gun slides to local x -1.99 over 1 s, and its arrival calls soldComp.
		iTween.MoveTo (GameObject.Find ("SolderingGun"), iTween.Hash ("x", -1.99f, "time", 1f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring, "oncomplete", "soldComp", "oncompletetarget", this.gameObject));
	}
	
	void soldComp(){
		AddDrag();
	}
	
	void OnNextBtn(){
		Application.LoadLevel(5);
		// The ad call runs after the request to load build index 5.
		TsAdsManager.ShowUnityAd();
	}
}
