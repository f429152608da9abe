/*
 * Bobs the object 0.1 units down and back in local y forever, at 0.1 units per second.
 */
using UnityEngine;

public class HandMove : MonoBehaviour 
{

	public HandMove () 
	{

	}

	void Start () 
	{
         iTween.MoveTo(gameObject, iTween.Hash("y", gameObject.transform.localPosition.y - 0.1f, "speed", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
	}

	void Update () 
	{

	}


}
