using UnityEngine;

// The tile board: hands out wood and rock and flashes a tile's neighbours. The tiles are its children.
public class BoardScript : MonoBehaviour {

	TileScript.TileType current;

	void Awake () {
		GetNextObject ();
	}

	public TileScript.TileType GetCurrentObject () {
		return current;
	}

	public void GetNextObject () {
		current = Random.Range (0, 2) == 0 ? TileScript.TileType.wood : TileScript.TileType.rock;
	}

	public bool IsTargetOccupied (int x, int y) {
		foreach (TileScript tile in GetComponentsInChildren<TileScript> ()) {
			if (tile.x == x && tile.y == y) return tile.occupied;
		}
		return false;
	}

	// Un-flashes every tile, then flashes the occupied 4-neighbours of (x, y) that hold the type.
	public void FlashNeighbors (int x, int y, TileScript.TileType type) {
		foreach (TileScript tile in GetComponentsInChildren<TileScript> ()) {
			tile.ResetFlash ();
			if (tile.occupied && tile.IdenticalTo (type) && Mathf.Abs (tile.x - x) + Mathf.Abs (tile.y - y) == 1) {
				tile.Flash (type);
			}
		}
	}
}
