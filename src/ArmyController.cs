using UnityEngine;
using System.Collections;

// An enemy army from pool 0. Its skeletons are its children; it walks a step a turn to the gate.
public class ArmyController : MonoBehaviour, IFastPoolItem {

	public bool archerCanAttack;
	GateController gate;
	int size, health, level, steps;

	void Awake () {
		gate = FindObjectOfType<GateController> ();
	}

	public void OnFastInstantiate () {}

	public void OnFastDestroy () {
		StopAllCoroutines ();
	}

	public void SpawnArmy (int size, int health, int level) {
		this.size = size;
		this.health = health;
		this.level = level;
		steps = 6;
		archerCanAttack = false;
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).gameObject.SetActive (i < size);
		}
		transform.position = gate.transform.position + new Vector3 (steps, 0, 0);
	}

	// Archers reach the army once 3 steps or fewer remain; at the gate it attacks for size + level.
	public void MyTurn () {
		if (health <= 0) {
			return;
		}
		if (steps > 0) {
			steps--;
			archerCanAttack = steps <= 3;
			transform.position = gate.transform.position + new Vector3 (steps, 0, 0);
			foreach (UnitController unit in GetComponentsInChildren<UnitController> ()) {
				unit.Move (steps > 0);
			}
		} else {
			foreach (UnitController unit in GetComponentsInChildren<UnitController> ()) {
				unit.Attack ();
			}
			gate.TakeDamage (size + level);
		}
	}

	public void TakeDamage (int damage) {
		health -= damage;
		foreach (UnitController unit in GetComponentsInChildren<UnitController> ()) {
			if (health > 0) {
				unit.Reset ();
			} else {
				unit.Die ();
			}
		}
		if (health <= 0 && health + damage > 0) {
			StartCoroutine ("Reset");
		}
	}

	IEnumerator Reset () {
		yield return new WaitForSeconds (1.0f);
		GameController.instance.spawner.RemoveArmy ();
		FastPoolManager.GetPool (0).FastDestroy (gameObject);
	}
}
