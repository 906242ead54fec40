using UnityEngine;

// Game states, the item levels handed out and the tutorial's starting board.
public static class Definitions {

	public enum GameStates {
		playing, tutorial, gameover
	}

	// Levels: 1-19 buildings (1 grass, 2 bush, 3 tree, 4 house), 20 angry pig, 99 mini nuke, 100 wizard's pillar.
	static int[] randomLevels = {1, 1, 1, 1, 1, 1, 2, 2, 2, 3, 20, 20, 99, 100};
	static int[] easyLevels = {1, 1, 1, 1, 2, 2, 3, 100};

	// x, y and level of each item that the tutorial's messages rely on.
	public static int[][] tutorialBoard = {
		new int[] {3, 0, 2}, new int[] {5, 0, 3}, new int[] {3, 1, 1}, new int[] {3, 4, 2}, new int[] {1, 4, 3}, new int[] {0, 3, 2}
	};

	public static int GetRandomLevel () {
		return randomLevels [Random.Range (0, randomLevels.Length)];
	}

	public static int GetEasyRandomLevel () {
		return easyLevels [Random.Range (0, easyLevels.Length)];
	}
}
