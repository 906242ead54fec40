using UnityEngine;

public class ParallaxElement : MonoBehaviour {

	Vector3 start;
	Vector3 end;

	[SerializeField]float speed = .005f; // desired position change in one second
	float smoothTime = 0.3f; // time to reach the target

	// We need to store the current velocity on every frame
	Vector3 velocity = Vector3.zero;

	// Use this for initialization
	void Start () {
		Bounds pixelBoundsE = Helpers.OrthographicBounds();
		// Both ends sit 2 units past the visible edges, so the element wraps off screen.
		end = new Vector3(pixelBoundsE.center.x-pixelBoundsE.extents.x-2,transform.position.y,transform.position.z);
		start = new Vector3(pixelBoundsE.center.x+pixelBoundsE.extents.x+2,transform.position.y,transform.position.z);
		RandomSpeed ();
	}

	void Update(){
		transform.position = Vector3.SmoothDamp(transform.position, end, ref velocity, smoothTime, speed);
		// SmoothDamp slows near the target and may never reach it, so the wrap fires within 1 unit
		// of the end.
		if (transform.position.x <= end.x+1) {
			transform.position = start;
			RandomSpeed ();
		}
	}

	/// <summary>
	/// This overrides the serialized speed, so the value set in the Inspector only matters before
	/// Start.
	/// </summary>
	void RandomSpeed(){speed = Random.Range(.05f,.1f);}
}
