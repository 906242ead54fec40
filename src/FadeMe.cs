using UnityEngine;
using System.Collections;

// Fades the sprites below it in or out over 0.25 s. After fading out it deactivates.
public class FadeMe : MonoBehaviour {

	public void FadeIt (bool fadeOut) {
		StopAllCoroutines ();
		StartCoroutine (Fade (fadeOut));
	}

	IEnumerator Fade (bool fadeOut) {
		SpriteRenderer[] sprites = GetComponentsInChildren<SpriteRenderer> ();
		for (float t = 0; t < 0.25f; t += Time.deltaTime) {
			SetAlpha (sprites, fadeOut ? 1 - t / 0.25f : t / 0.25f);
			yield return null;
		}
		SetAlpha (sprites, fadeOut ? 0 : 1);
		if (fadeOut) {
			gameObject.SetActive (false);
		}
	}

	void SetAlpha (SpriteRenderer[] sprites, float alpha) {
		foreach (SpriteRenderer sprite in sprites) {
			Color color = sprite.color;
			color.a = alpha;
			sprite.color = color;
		}
	}
}
