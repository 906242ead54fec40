using UnityEngine;

// Bobs up and down around its location.
public class UpAndDown : MonoBehaviour {

	Vector3 location;

	// Start, not Awake, so that a position set right after Instantiate counts.
	void Start () {
		location = transform.position;
	}

	void Update () {
		transform.position = location + new Vector3 (0, 0.1f * Mathf.Sin (Time.time * 4), 0);
	}

	public void NewLoc (Vector3 loc) {
		location = loc;
	}
}
