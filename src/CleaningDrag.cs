/*
 * Turns a sprite into a draggable cleaning tool whose effect depends on its object name: "Spray",
 * "Towel" or "Blower". While the tool is dragged inside a fixed world rectangle and is actually
 * moving, it advances a progress value that fades the children of "Drops" in or out (for the
 * towel, "Stain" too). When progress completes, OnEnableFalse sends the tool home, removes its
 * drag components and hides it, and the code unlocks the next step: spray enables TowelBtn, towel
 * enables BlowerBtn, and blower raises CleaningObj.next. The static coloring flag is shared by
 * every instance and gates all progress.
 */
using UnityEngine;

[RequireComponent(typeof (BoxCollider))]
public class CleaningDrag : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;

    /// <summary>
    /// Home local position captured in Start; release and completion both snap the tool back here.
    /// </summary>
    public Vector3 Pos;
    public Vector3 cPos;
    /// <summary>
    /// Sorting order captured in Start so OnMouseUp can undo the raise to 50 applied while the tool
    /// is held.
    /// </summary>
    public int Sort;
    int sampled;
    float distance;

    /// <summary>
    /// Static, so every tool instance reads and writes the same flag; Start clears it.
    /// </summary>
    public static bool coloring;

    /// <summary>
    /// Progress for Spray and Blower, rising from 0; passing 1 completes the step.
    /// </summary>
    float val;
    /// <summary>
    /// Towel progress, falling from 1; reaching 0 completes the step. It is also the alpha given to
    /// the drops and the stain.
    /// </summary>
    float valf;

    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    void Start()
    {
        val = 0;
        valf = 1f;
        Pos = transform.localPosition;

        Sort = GetComponent<tk2dSprite>().SortingOrder;
        coloring = false;
    }

    void Update()
    {

    }

    void OnMouseDown()
    {      

        // Stores the world-space offset between object and pointer so the drag keeps the grab
        // point instead of snapping the tool's centre to the pointer.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        // Draws the held tool above the scene; OnMouseUp restores Sort.
        gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;

        // The first child of Spray and Blower is shown only while the tool is held; OnMouseUp
        // hides it again.
        if(gameObject.transform.name == "Spray" || gameObject.transform.name == "Blower")
        gameObject.transform.GetChild(0).gameObject.SetActive(true);


        if (gameObject.transform.name == "Spray")
        { 
        GameObject.Find("SpraySound").GetComponent<AudioSource>().Play(); 
        }

        if (gameObject.transform.name == "Blower")
        {
            GameObject.Find("BlowerSound").GetComponent<AudioSource>().Play();
        }

        GameObject.Find("TouchSound").GetComponent<AudioSource>().Play();

        // Pauses iTween animations on the tool while it is held.
        iTween.Pause(gameObject);

        if (ActionDownEvent != null)
            ActionDownEvent();
    }

    /// <summary>
    /// Ends the tool's step. Destroy is deferred to the end of the frame, so the caller's code
    /// after this call still runs in the same OnMouseDrag.
    /// </summary>
    void OnEnableFalse()
    {
        GameObject.Find("RubSound").GetComponent<AudioSource>().Stop();
        GameObject.Find("SpraySound").GetComponent<AudioSource>().Stop();
        GameObject.Find("BlowerSound").GetComponent<AudioSource>().Stop();

        gameObject.transform.localPosition = Pos;
        Destroy(gameObject.GetComponent<CleaningDrag>());
        Destroy(gameObject.GetComponent<BoxCollider>());
        gameObject.SetActive(false);
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Z is forced to 0 so the tool stays on the 2D plane whatever depth the conversion
        // returns.
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0f);

        // sampled alternates: one frame samples cPos and clears coloring, and the next sets coloring
        // if the tool moved. While dragging, progress therefore counts at most every other frame.
        if (sampled == 0)
        {
            cPos = transform.localPosition;
            coloring = false;
            sampled = 1;
        }

        if(cPos != transform.localPosition)
        { sampled = 0; coloring = true; }

        // Progress counts only while the tool's world position lies inside x -1.03..1.09 and y
        // -2.46..1.36; outside it the rub sound stops.
        if (gameObject.transform.position.x > -1.03f && gameObject.transform.position.y > -2.46f && gameObject.transform.position.x < 1.09f && gameObject.transform.position.y < 1.36f)
        {
        if (gameObject.transform.name == "Spray" && coloring == true)
        {
          
           // At 0.45 per counted second, val passes 1 after about 2.2 s of counted frames; since
           // at most every other frame counts, that is roughly 4.4 s of steady dragging.
           val = val + 0.45f * Time.deltaTime;

           for (int i = 0; i < GameObject.Find("Drops").transform.childCount; i++)
           {
             // The drops' alpha follows val, so the spray makes them appear.
             GameObject.Find("Drops").transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, val);
           }

               if (val > 1)
               {
                   OnEnableFalse();

                   GameObject.Find("TowelBtn").GetComponent<tk2dButton>().enabled = true;
                   GameObject.Find("TowelBtn").GetComponent<ScaleBtnEffect>().enabled = true;
                   // Random.Range with ints excludes its upper bound, so one of the first three
                   // Particles children plays here, and below, one of the first four TaskSounds
                   // children.
                   GameObject.Find("Particles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
                   GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
                   GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();

                   val = 0;

               }
           }

        if (gameObject.transform.name == "Towel" && coloring == true)
        {
            // Starts the loop only if it is not already playing, since this runs on every drag
            // frame.
            if (!(GameObject.Find("RubSound").GetComponent<AudioSource>().isPlaying))
            {
                GameObject.Find("RubSound").GetComponent<AudioSource>().Play();
            }
            
                // From valf 1, losing 0.45 per counted second reaches 0 after about 2.2 s of
                // counted frames.
                valf = valf - 0.45f * Time.deltaTime;
           

           for (int i = 0; i < GameObject.Find("Drops").transform.childCount; i++)
           {
             GameObject.Find("Drops").transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, valf);
             GameObject.Find("Stain").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, valf);
           }       
           
               if (valf <= 0)
               {
                   OnEnableFalse();

                   GameObject.Find("BlowerBtn").GetComponent<tk2dButton>().enabled = true;
                   GameObject.Find("BlowerBtn").GetComponent<ScaleBtnEffect>().enabled = true;
                   GameObject.Find("Particles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
                   GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
                   GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
               }
        }

        if (gameObject.transform.name == "Blower" && coloring == true)
        {
           
           // A faster rate: 0.8 per counted second passes 1 after 1.25 s of counted frames.
           val = val + 0.8f * Time.deltaTime;

           if (val > 1)
           {
             OnEnableFalse();
             // CleaningObj.Update picks this up on its next frame to play the effects and bring in
             // the next button.
             CleaningObj.next = true;
           }
        }  
        }

        else
        {
            GameObject.Find("RubSound").GetComponent<AudioSource>().Stop();
        }

        if (ActionMoveEvent != null)
            ActionMoveEvent();
    }

   

    void OnMouseUp()
    {
        Cursor.visible = true;
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;

        // Release always returns the tool home, but val and valf are kept, so the next drag
        // continues from the same progress.
        gameObject.transform.localPosition = Pos;

        if (gameObject.transform.name == "Spray" || gameObject.transform.name == "Blower")
        gameObject.transform.GetChild(0).gameObject.SetActive(false);


        if (gameObject.transform.name == "Spray")
        { GameObject.Find("SpraySound").GetComponent<AudioSource>().Stop(); }

        if (gameObject.transform.name == "Blower")
        {
            GameObject.Find("BlowerSound").GetComponent<AudioSource>().Stop();
        }

        if (gameObject.transform.name == "Towel")
        {
            GameObject.Find("RubSound").GetComponent<AudioSource>().Stop();
        }

        if (ActionUpEvent != null)
            ActionUpEvent();
    }
}
