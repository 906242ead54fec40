/*
 * Mirrors the game state held by GameController.instance on screen. Update copies the three counts
 * from its stats into their texts each frame, so other code changes the stats and never these
 * texts. Its public methods let other code swap the item sprite, toggle the panels and flash a
 * message that hides itself.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

// Keeps the coin, turn and score texts current and opens the panels.
public class HUD : MonoBehaviour {

	[SerializeField]Text coins, turns, score, message, messageBox, musicToggle, soundToggle;
	[SerializeField]Image currentItem;
	[SerializeField]GameObject tileShop, noTurns;
	[SerializeField]GameOverController gameOver;
	GameController gc;

	void Start () {
		gc = GameController.instance;
		UpdateSoundToggleText ();
	}

	void Update () {
		coins.text = gc.stats.coins.ToString ();
		turns.text = gc.stats.turns.ToString ();
		score.text = gc.stats.score.ToString ();
	}

	public void UpdateCurrentItem (Sprite sprite) {
		currentItem.sprite = sprite;
	}

	public void ShowMessage (Color color, string text) {
		message.color = color;
		message.text = text;
		message.gameObject.SetActive (true);
		// Stopping first restarts the two-second timer, so an older message's pending hide cannot
		// cut a new one short.
		StopCoroutine ("HideMessage");
		StartCoroutine ("HideMessage");
	}

	IEnumerator HideMessage () {
		yield return new WaitForSeconds (2.0f);
		message.gameObject.SetActive (false);
	}

	// The box stays open until the player closes it.
	public void ShowMessageBox (string text) {
		messageBox.text = text;
		// Shows the panel that holds the text, not only the text.
		messageBox.transform.parent.gameObject.SetActive (true);
	}

	public void ShowTileShop (bool show) {
		tileShop.SetActive (show);
	}

	public void ShowNoTurns (bool show) {
		noTurns.SetActive (show);
	}

	public void ShowGameOver (bool show) {
		gameOver.gameObject.SetActive (show);
		if (show) {
			gameOver.Showing ();
		}
	}

	public void UpdateSoundToggleText () {
		musicToggle.text = "Music " + (gc.stats.MusicOn ? "ON" : "OFF");
		soundToggle.text = "Sound " + (gc.stats.SoundOn ? "ON" : "OFF");
	}
}
