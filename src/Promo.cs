/*
 * Cycles a UI image through promo icons and opens the matching url on click, recording each
 * visited index in PlayerPrefs. Next advances with wraparound, jumps to the first unvisited promo
 * if the current one was visited, and destroys the object once all are.
 */
using UnityEngine;

public class Promo : MonoBehaviour {

	public string[] url;
	public Sprite[] icon;

	int index;

	void Start () {
		index = Random.Range (0, url.Length);
		GetComponent<UnityEngine.UI.Image> ().sprite = icon [index];
		Next ();
	}

	public void GoPromo(){
		SoundController.instance.PlayClick ();
		MyAnalytics.LogClick ("GOPROMO_" + index);
		Application.OpenURL (url[index]);
		PlayerPrefs.SetInt("promo_"+index,1);
		Next ();
	}

	void Next(){
		index++;
		if(index >= url.Length){
			index = 0;
		}
		if (PlayerPrefs.GetInt ("promo_" + index, 0) == 1) {
			bool destroy = true;
			for (int i = 0; i < url.Length; i++) {
				if (PlayerPrefs.GetInt ("promo_" + i, 0) == 0) {
					index = i;
					destroy = false;
					break;
				}
			}
			if (destroy) {
				Destroy (gameObject);
				return;
			}
		}
		GetComponent<UnityEngine.UI.Image> ().sprite = icon [index];
	}
}
