/*
 * Makes a piece draggable onto a target object named "P" plus the piece's own name. Pressing shows
 * the target at half alpha as a hint, and releasing hides it and returns the piece home. Dragging
 * within 0.5 world units snaps: the target turns opaque and the piece destroys itself. A snapped
 * "Slices" piece re-enables ClipsBtn, and "Clip4" instead asks the Controller's ScreenRemObj for
 * the next piece. A snapped "ScreenCrashed" piece slides its target away and raises
 * ScreenRemObj.next.
 */
using UnityEngine;

[RequireComponent(typeof (BoxCollider))]
public class ScreenRemDrag : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;

    public Vector3 Pos;
    public Vector3 cPos;
    public int Sort;
    int sampled;
    float distance;

    public static bool coloring;

    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    void Start()
    {
        Pos = transform.localPosition;

        Sort = GetComponent<tk2dSprite>().SortingOrder;
        coloring = false;
    }

    void Update()
    {

    }

    void OnMouseDown()
    {      

        // Stores the world-space offset between piece and pointer so the drag keeps the grab
        // point.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
        // A target carrying a tk2dSprite must exist for every piece name, since each handler looks
        // it up this way.
        GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.5f);

        GameObject.Find("TouchSound").GetComponent<AudioSource>().Play();

        iTween.Pause(gameObject);

        if (ActionDownEvent != null)
            ActionDownEvent();
    }

    void OnEnableFalse()
    {
        gameObject.transform.localPosition = Pos;
        Destroy(gameObject.GetComponent<ScreenRemDrag>());
        Destroy(gameObject.GetComponent<BoxCollider>());
        // Destroy is deferred to the end of the frame, so OnMouseDrag carries on after this call
        // and can still read the piece's name and tag.
        Destroy(gameObject);
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0f);

        distance = Vector3.Distance(gameObject.transform.position, GameObject.Find("P" + gameObject.transform.name).transform.position);

        // For example, a piece 0.3 units from its target snaps, while at 0.6 units it keeps
        // following the pointer.
        if(distance < 0.5f)
        {
            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1f);
           OnEnableFalse();

           if (gameObject.transform.tag == "Slices")
           {
               GameObject.Find("ClipsBtn").GetComponent<tk2dButton>().enabled = true;
               GameObject.Find("ClipsBtn").GetComponent<ScaleBtnEffect>().enabled = true;
               iTween.Resume(GameObject.Find("ClipsBtn"));

               if (gameObject.transform.name == "Clip4")
               {
                   // Hiding the button ends the clip round; AddDrag then activates the next Drag
                   // entry.
                   GameObject.Find("ClipsBtn").SetActive(false);

                   GameObject.Find("Controller").GetComponent<ScreenRemObj>().AddDrag();

               }
           }


           if (gameObject.transform.name == "ScreenCrashed")
           {
               {
                   for (int i = 0; i < GameObject.Find("P" + gameObject.transform.name).transform.childCount; i++)
                   {
                       GameObject.Find("P" + gameObject.transform.name).transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
                       // Slides the target to local x 12.33 after a 0.5 s delay.
                       iTween.MoveTo(GameObject.Find("P" + gameObject.transform.name), iTween.Hash("x", 12.33f, "time", 1.2f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.spring));
                       ScreenRemObj.next = true;

                   }
               }
           }
        }

        if (ActionMoveEvent != null)
            ActionMoveEvent();
    }



    void OnMouseUp()
    {
        Cursor.visible = true;
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;

        gameObject.transform.localPosition = Pos;
        // Alpha 0 hides the hint shown on press.
        GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0f);

        // Resumes the iTween animations paused in OnMouseDown.
        iTween.Resume(gameObject);

        if (ActionUpEvent != null)
            ActionUpEvent();
    }
}
