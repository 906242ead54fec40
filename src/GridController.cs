using UnityEngine;
using System.Collections.Generic;

// The 6x6 board. Its cells are its children, cell (x, y) at world (x, y).
public class GridController : MonoBehaviour {

	[SerializeField]Sprite ground, grass;
	Element[,] cells = new Element[6, 6];

	void Awake () {
		foreach (Element cell in GetComponentsInChildren<Element> ()) {
			cells [cell.x, cell.y] = cell;
		}
	}

	void Start () {
		if (GameController.instance.stats.IsTutorial ()) {
			foreach (int[] item in Definitions.tutorialBoard) {
				cells [item [0], item [1]].PlaceItem (item [2], false, false, false);
			}
		}
		UpdateGround ();
	}

	public void UpdateGround () {
		foreach (Element cell in cells) {
			cell.GetComponent<SpriteRenderer> ().sprite = cell.level == 0 ? grass : ground;
		}
	}

	List<Element> Neighbours (Element cell) {
		List<Element> list = new List<Element> ();
		if (cell.x > 0) list.Add (cells [cell.x - 1, cell.y]);
		if (cell.x < 5) list.Add (cells [cell.x + 1, cell.y]);
		if (cell.y > 0) list.Add (cells [cell.x, cell.y - 1]);
		if (cell.y < 5) list.Add (cells [cell.x, cell.y + 1]);
		return list;
	}

	public Vector3 FindNextFreeCell (int x, int y) {
		foreach (Element cell in Neighbours (cells [x, y])) {
			if (cell.level == 0) return cell.transform.position;
		}
		foreach (Element cell in cells) {
			if (cell.level == 0) return cell.transform.position;
		}
		return new Vector3 (x, y, 0);
	}

	// The cells joined to start through 4-neighbours of its level.
	List<Element> Connected (Element start) {
		List<Element> group = new List<Element> {start};
		for (int i = 0; i < group.Count; i++) {
			foreach (Element cell in Neighbours (group [i])) {
				if (cell.level == start.level && !group.Contains (cell)) group.Add (cell);
			}
		}
		return group;
	}

	// Each enemy steps to a random free neighbour; one with none is trapped and turns into junk.
	public void MoveAllUnits (bool animate) {
		List<Element> enemies = new List<Element> ();
		foreach (Element cell in cells) {
			if (Element.IsEnemyRange (cell.level, false)) enemies.Add (cell);
		}
		foreach (Element enemy in enemies) {
			List<Element> free = Neighbours (enemy).FindAll (cell => cell.level == 0);
			if (free.Count == 0) {
				enemy.PlaceItem (enemy.level + 20, false, false, false);
				continue;
			}
			Element to = free [Random.Range (0, free.Count)];
			to.PlaceItem (enemy.level, false, false, false);
			enemy.Reset (false, false);
			to.MoveTo (enemy.transform.position);
			to.MoveTo (to.transform.position, animate);
		}
	}

	// Three or more joined equal buildings become one of the next level on the placed cell, a bonus
	// one from four, and again up the levels. A pillar takes the highest neighbouring level that
	// completes a chain, else it turns into a tombstone.
	public void Combine (Element cell) {
		if (cell.level == 100) {
			int best = 0;
			foreach (Element neighbour in Neighbours (cell)) {
				cell.level = neighbour.level;
				if (Element.IsBuildingRange (cell.level, false) && cell.level > best && Connected (cell).Count >= 3) best = cell.level;
			}
			cell.PlaceItem (best > 0 ? best : 40, false, false, false);
		}
		while (Element.IsBuildingRange (cell.level + 1, false)) {
			List<Element> group = Connected (cell);
			if (group.Count < 3) {
				break;
			}
			foreach (Element other in group) {
				if (other != cell) other.GoToAndReset (cell.transform.position);
			}
			cell.PlaceItem (cell.level + 1, false, true, group.Count > 3);
			SoundController.instance.PlayUpgrade ();
		}
	}

	// Each building from level 4 gives level - 3 coins a turn, twice for a bonus.
	public int Income () {
		int income = 0;
		foreach (Element cell in cells) {
			if (cell.level >= 4 && Element.IsBuildingRange (cell.level, false)) income += (cell.level - 3) * (cell.IsBonus () ? 2 : 1);
		}
		return income;
	}

	public bool IsFull () {
		foreach (Element cell in cells) {
			if (cell.level == 0) return false;
		}
		return true;
	}

	public void Clear () {
		foreach (Element cell in cells) {
			cell.Reset (false, false);
		}
		UpdateGround ();
	}
}
