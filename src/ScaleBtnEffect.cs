using UnityEngine;

/// <summary>
/// The pulse on buttons and offered drag pieces. Callers enable and disable it with their buttons
/// and pause or resume iTween on the object.
/// </summary>
public class ScaleBtnEffect : MonoBehaviour 
{

	void Start () 
	{
         // Grows the object by a tenth and back, forever, 0.5 seconds each way.
         iTween.ScaleTo(gameObject, iTween.Hash("x", transform.localScale.x * 1.1f, "y", transform.localScale.y * 1.1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
	}

}
