/*
 * Keeps one enemy army and a list of hired archers. Act moves the army first and then lets the
 * archers strike it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnController : MonoBehaviour
{
	[SerializeField] private GameObject soldier, archer, skeletonArmy;
	[SerializeField] private Vector3 destination;

	private ArmyController army;
	private List<UnitController> mySoldiers = new List<UnitController>();

	/// <summary>
	/// Keeps the archer's UnitController so that MoveUnits can order it to attack.
	/// </summary>
	public void HireSoldier()
	{
		GameObject soldierArcher = Instantiate (archer);
		mySoldiers.Add (soldierArcher.GetComponent<UnitController> ());	
	}

	public void SpawnEnemy()
	{
		float rand = Random.value;
		print ("spawn " + rand);
		// Random.value lies in [0, 1], so a pooled army appears on about 5% of calls, and only
		// while none is active.
		if (rand < 0.05f && !army) 
		{
			GameObject go = FastPoolManager.GetPool (0).FastInstantiate ();
			army = go.GetComponent<ArmyController> ();
			army.SpawnArmy (5, 30, 0);	
		}
	}

	private void MoveArmy()
	{
		if (army) {
			army.MyTurn ();
		}
	}

	/// <summary>
	/// Clearing the reference lets SpawnEnemy roll for a new army.
	/// </summary>
	public void RemoveArmy()
	{
		army = null;
	}

	private void MoveUnits()
	{
		if (mySoldiers.Count > 0 && army && army.archerCanAttack) 
		{
			foreach (UnitController uc in mySoldiers) 
			{
				uc.Attack ();
			}
			// The group deals one damage per turn, however many archers attacked.
			army.TakeDamage (1);
		}
	}

	public void Act()
	{
		MoveArmy ();
		MoveUnits ();
	}

	public void Reset()
	{
		if (army) 
		{
			army.StartCoroutine ("Reset");
		}
	}
}
