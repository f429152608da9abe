/*
 * Runs the screen-removal scene. Each AddDrag call activates the next entry in Drag and makes it a
 * ScreenRemDrag piece, and BtnClicked triggers that from ClipsBtn. Update consumes the static next
 * flag to play a reward effect and slide in NextBtn.
 */
using UnityEngine;

public class ScreenRemObj : MonoBehaviour 
{
    public GameObject[] Drag;

    /// <summary>
    /// Static flag raised by ScreenRemDrag; Start clears it because statics outlive scene loads.
    /// </summary>
    public static bool next;

    /// <summary>
    /// Index of the last activated Drag entry; it is -1 before the first AddDrag.
    /// </summary>
    int dragIndex;
    bool banker;

	void Update () 
	{
        Screen.orientation = ScreenOrientation.LandscapeLeft;

           if(next == true)
           {next = false;
           GameObject.Find("Particles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
           GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
           GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
           iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.33f, "y", -1.78f, "speed", 6f, "Delay", 1.1f, "islocal", true, "easetype", iTween.EaseType.spring));
           }

	}

    void Start()
    {
        dragIndex = -1;

        if(GameManager.Instance.mobC == 1)
        { GameObject.Find("Mob1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Mob1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("pinkc")); }
        else if(GameManager.Instance.mobC == 2)
        { GameObject.Find("Mob1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Mob1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bluec")); }

        next = false;
    }

    public void AddDrag()
    {

        // Drag must hold an entry for each call; a call after the last entry throws
        // IndexOutOfRangeException.
        dragIndex++;

        Drag[dragIndex].SetActive(true);
        Drag[dragIndex].AddComponent<ScreenRemDrag>();
        Drag[dragIndex].AddComponent<ScaleBtnEffect>();
        GameObject.Find("Particles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();

        // The first piece gets particles but no task sound.
        if (dragIndex != 0)
        { GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play(); }


    }

    void BtnClicked()
    {

        // The button stays locked until the new piece snaps, when ScreenRemDrag re-enables
        // ClipsBtn.
        GameObject.Find("ClipsBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("ClipsBtn").GetComponent<ScaleBtnEffect>().enabled = false;
        iTween.Pause(GameObject.Find("ClipsBtn"));
        AddDrag();
    }

    void OnNextBtn()
    {
        // Loads the scene at build index 4.
        Application.LoadLevel(4);
    }



    

}
