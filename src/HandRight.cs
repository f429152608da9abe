/*
 * Sways the object 0.1 units left and back in local x forever, at 0.15 units per second.
 */
using UnityEngine;

public class HandRight : MonoBehaviour 
{
	
	public HandRight () 
	{

	}
	
	void Start () 
	{
         iTween.MoveTo(gameObject, iTween.Hash("x", gameObject.transform.localPosition.x - 0.1f, "speed", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
	}
	
	void Update () 
	{

	}
}
