using UnityEngine;

public static class Helpers {

	// What the main orthographic camera sees, in world units.
	public static Bounds OrthographicBounds () {
		Camera camera = Camera.main;
		float height = camera.orthographicSize * 2;
		return new Bounds (camera.transform.position, new Vector3 (height * camera.aspect, height, 0));
	}
}
