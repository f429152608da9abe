/*
 * Slides an exit dialog in when Escape is held and out again on No or Rate. A GameManager flag and
 * the enabled state of the Play and RateUs buttons track whether the dialog is showing.
 */
using UnityEngine;

public class ExitDialog : MonoBehaviour {

	void Update () {
        // GetKey is true on every frame the key is held, so the tween restarts on each of those
        // frames.
        if (Input.GetKey(KeyCode.Escape))
        {
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0,0,0), "easeType", iTween.EaseType.easeOutQuad, "time", 0.3f, "oncomplete", string.Empty, "oncompletetarget", gameObject));
            // While this flag is true, TsAdsManager.RateUs and LoadMoreFun open nothing.
            GameManager.Instance.b_ExitDialogEnable = true;
            GameObject.Find("Play").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("RateUs").GetComponent<tk2dButton>().enabled = false;

        }
	}

    void BtnYes()
    {
        Application.Quit();
    }

    void BtnNo()
    {
        GameManager.Instance.b_ExitDialogEnable = false;
        // An x of 10 moves the dialog off to the side; Update brings it back to the origin.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(10, 0, 0), "easeType", iTween.EaseType.easeOutQuad, "time", 0.3f, "oncomplete", string.Empty, "oncompletetarget", gameObject));
        GameObject.Find("Play").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("RateUs").GetComponent<tk2dButton>().enabled = true;

    }

    void BtnRate()
    {
        GameManager.Instance.b_ExitDialogEnable = false;
        // Same as BtnNo; clearing the flag first lets TsAdsManager's store links open again.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(10, 0, 0), "easeType", iTween.EaseType.easeOutQuad, "time", 0.3f, "oncomplete", string.Empty, "oncompletetarget", gameObject));
        GameObject.Find("Play").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("RateUs").GetComponent<tk2dButton>().enabled = true;
    }
}
