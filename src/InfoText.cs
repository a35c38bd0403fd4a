/*
 * Shows a message by fading it in at a raised position, fading it out after 1.5 seconds, then
 * moving it back up; Start must run first to record the position and set the static handle.
 */
using UnityEngine;

public class InfoText : MonoBehaviour {
	public static InfoText obj;
	Vector3 pos;
	void Start () {
		pos = this.gameObject.transform.localPosition;
		obj = this;
		// Starts hidden, with alpha 0.
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha",0));
	}
	public void ShowText()
	{
		Show();
		// The 1-second fade-in has finished before Hide starts its fade-out.
		Invoke ("Hide", 1.5f);
	}
	void Show()
	{
		pos.y = 4.27f;
		transform.localPosition = pos;
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha",1 , "time" , 1f));
	}
	void Hide()
	{
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha" , 0 , "time" , 1f , "OnComplete" , "ResetVal"));
	}
	void ResetVal()
	{
		// Parks the text at its resting height until the next Show.
		pos.y = 6f;
		transform.localPosition = pos;
	}

	void Update () {
	
	}
}
