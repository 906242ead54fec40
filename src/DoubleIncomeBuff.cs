/*
 * Shows a fifty-turn double-income countdown and clears the game's buff flag when it expires.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoubleIncomeBuff : MonoBehaviour {

	private Text counter;

	private int bonusTurns;

	private void Start(){
		counter = GetComponent<Text>();
		counter.gameObject.SetActive(false);
	}

	public void BeginDoubleIncomeBuff(){
		counter.gameObject.SetActive(true);
		bonusTurns = 50;
		counter.text = bonusTurns.ToString();
	}

	public void TurnUsed(){
		// Checked before decrementing, so the call after the label shows 0 hides it, clears the
		// flag and leaves the count at -1.
		if(bonusTurns <= 0){
			counter.gameObject.SetActive(false);
			GameController.instance.stats.doubleIncomeBuff = false;
		}
		bonusTurns--;
		counter.text = bonusTurns.ToString();
	}
}
