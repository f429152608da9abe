/*
 * Drives the cleaning scene. Its button handlers reveal one tool under "ToDrag" at a time (child
 * 0, 1 or 2, matching the order in which CleaningDrag unlocks the buttons). Update watches the
 * static next flag raised by the blower to play a reward effect and slide in NextBtn.
 */
using UnityEngine;

public class CleaningObj : MonoBehaviour 
{
    /// <summary>
    /// Static so CleaningDrag can raise it without a reference; Update clears it so the effects
    /// play only once.
    /// </summary>
    public static bool next;

	void Update () 
	{
        // Reapplied on every frame rather than once.
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        if(next == true)
        {
          next = false;
          GameObject.Find("Particles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
          GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
          GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
          // NextBtn moves to local (3.33, -1.78) after a 1.1 s delay.
          iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.33f, "y", -1.78f, "speed", 6f, "Delay", 1.1f, "islocal", true, "easetype", iTween.EaseType.spring));
        }
	}

    void Start()
    {
        // A mobC of 1 or 2 picks the "pinkc" or "bluec" sprite for Mob1; any other value leaves
        // its current sprite.
        if(GameManager.Instance.mobC == 1)
        { GameObject.Find("Mob1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Mob1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("pinkc")); }
        else if(GameManager.Instance.mobC == 2)
        { GameObject.Find("Mob1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Mob1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bluec")); }


        // Select rises to local y 4.97 after a 2 s delay.
        iTween.MoveTo(GameObject.Find("Select"), iTween.Hash("y", 4.97f, "speed", 6f, "Delay", 2f, "islocal", true, "easetype", iTween.EaseType.spring));

    }

    void Spray_Btn()
    {
        // Disabling the button and its effect stops a second press from reactivating the tool.
        GameObject.Find("SprayBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("SprayBtn").GetComponent<ScaleBtnEffect>().enabled = false;

        iTween.Pause(GameObject.Find("SprayBtn"));
        GameObject.Find("ToDrag").transform.GetChild(0).gameObject.SetActive(true);
    }

    void Towel_Btn()
    {
        GameObject.Find("TowelBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("TowelBtn").GetComponent<ScaleBtnEffect>().enabled = false;

        iTween.Pause(GameObject.Find("TowelBtn"));
        GameObject.Find("ToDrag").transform.GetChild(1).gameObject.SetActive(true);
    }

    void Blower_Btn()
    {
        GameObject.Find("BlowerBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("BlowerBtn").GetComponent<ScaleBtnEffect>().enabled = false;

        iTween.Pause(GameObject.Find("BlowerBtn"));
        GameObject.Find("ToDrag").transform.GetChild(2).gameObject.SetActive(true);
    }

    void OnNextBtn()
    {
        // Loads the scene at build index 3.
        Application.LoadLevel(3);
    }

    

}
