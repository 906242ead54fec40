// Analytics events, logged through the Debugger.
public static class MyAnalytics {

	public static void LogClick (string name) {
		Debugger.Log ("analytics: " + name);
	}

	public static void ShoppedItem (int level, int coins) {
		Debugger.Log ("analytics: shopped level " + level + " with " + coins + " coins");
	}
}
