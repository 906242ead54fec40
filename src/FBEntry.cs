/*
 * Fills one score row's score, name, picture and rank; an unassigned rank label is skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class FBEntry : MonoBehaviour {
	[SerializeField] Text score;
	[SerializeField] Text name;
	[SerializeField] Image image;
	[SerializeField] Text ranking;

	public void SetScore (string score, string name, string rank, Sprite image) {
		this.score.text = score;
		this.name.text = name;
		this.image.sprite = image;
		if (ranking) {
			ranking.text = rank;
		}
	}
}
