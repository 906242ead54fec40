/*
 * Draws a crosshair from two child markers, places them on a target point and fades the cursor in
 * or out.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class Cursor : MonoBehaviour {

	private Transform cursorX, cursorY;

	private Vector3 lastPos;

	void Awake(){
		cursorX = transform.GetChild (0);
		cursorY = transform.GetChild(1);
	}

	public void HideCursor(bool hide){
		if (!hide) {
			this.gameObject.SetActive (!hide);
			GetComponent<FadeMe> ().FadeIt (false);
		} else {
			GetComponent<FadeMe> ().FadeIt (true);
		}
	}

	public void MoveTo(Vector3 pos){
		// Repeated positions are ignored, so an unchanged point neither re-shows nor moves the
		// markers.
		if (pos != lastPos) {
			lastPos = pos;
			HideCursor (false);
			cursorX.position = new Vector3 (2.5f, pos.y, 0f);
			cursorY.position = new Vector3 (pos.x, 2.5f);
		}
	}

}
