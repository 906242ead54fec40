/*
 * Tracks gate hit points from 10: TakeDamage lowers and checks them, while Repair raises them
 * without a cap.
 */
using UnityEngine;

public class GateController : MonoBehaviour
{
	[SerializeField] private int level;

	private int hp = 10;

	public void TakeDamage(int i)
	{
		hp -= i;
		CheckDead ();
	}

	public void Repair(int i)
	{
		hp += i;	
	}

	private void CheckDead()
	{
		if (hp <= 0) 
		{
			print ("GATE DEAD");
		}
	}
}
