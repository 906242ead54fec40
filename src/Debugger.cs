using UnityEngine;

public static class Debugger {

	public static void Log (string text) {
		Debug.Log (text);
	}
}
