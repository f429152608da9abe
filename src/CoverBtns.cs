using UnityEngine;

public class CoverBtns : MonoBehaviour 
{
    public GameObject[] Covers;

    public GameObject[] Drag;

    public static bool next;

    /// <summary>
    /// dragIndex is the index of the last enabled Drag entry. It starts at -1 so the first AddDrag
    /// uses 0.
    /// </summary>
    int dragIndex;
    bool banker;

	void Update () 
	{
        Screen.orientation = ScreenOrientation.LandscapeLeft;

         if(next == true)
         { next = false;
           GameObject.Find("Particles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
           GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
           GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
           iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.33f, "y", -1.78f, "speed", 6f, "Delay", 1.1f, "islocal", true, "easetype", iTween.EaseType.spring));
         }

	}

    void Start()
    {
        dragIndex = -1;
        banker = false;
        next = false;
    }

    public void resetCvrs()
    {
        foreach (GameObject cover in Covers)
        {
            cover.SetActive(false);
        }
    }

    /// <summary>
    /// Each call enables the next Drag entry. Calling it more than Drag.Length times throws
    /// IndexOutOfRangeException. The first call plays no task sound.
    /// </summary>
    public void AddDrag()
    {

        dragIndex++;

        Drag[dragIndex].SetActive(true);
        Drag[dragIndex].AddComponent<AgainScreenDrag>();
        Drag[dragIndex].AddComponent<ScaleBtnEffect>();
        GameObject.Find("Particles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();

        if (dragIndex != 0)
        { GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play(); }


    }

    /// <summary>
    /// i is 1-based: button 1 shows Covers[0]. Other covers are hidden first so only one shows.
    /// Choosing a cover raises next, which brings in the next button.
    /// </summary>
    void BtnClicked(int i)
    {
        resetCvrs();
        Covers[i - 1].SetActive(true);
        next = true;
    }

    void OnNextBtn()
    {
        // Loads by build index.
        Application.LoadLevel(7);
    }

    
}
