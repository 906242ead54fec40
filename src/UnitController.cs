using UnityEngine;

/// <summary>
/// Drives one unit's Animator through hashed parameter IDs.
/// </summary>
public class UnitController : MonoBehaviour
{
	private Animator anim;

	[SerializeField] private bool isEnemy = true;

	private int walkID = Animator.StringToHash ("walk"),
		hitID = Animator.StringToHash("hit"),
		attackID = Animator.StringToHash("attack"),
		deathID = Animator.StringToHash("death"),
		castID = Animator.StringToHash("cast"),
		attackTypeID = Animator.StringToHash("attackType"),
		deathTypeID = Animator.StringToHash("deathType"),
		castTypeID = Animator.StringToHash("castType");

	void Awake()
	{
		anim = GetComponent<Animator> ();
	}

	void OnDisable()
	{
		StopAllCoroutines ();
	}

	public void UseTurn()
	{
		
	}

	/// <summary>
	/// Plays the hit trigger, since no separate reset state is used. The editor also calls Reset
	/// when the component is added, before Awake has found the Animator.
	/// </summary>
	public void Reset()
	{
		if (anim) anim.SetTrigger (hitID);
	}

	public void Attack()
	{
		// Random.Range on ints returns 0 or 1 here, choosing one of two attack animations.
		anim.SetFloat (attackTypeID, Random.Range (0, 2));
		anim.SetTrigger (attackID);	
	}

	public void Move(bool move)
	{
		anim.SetBool (walkID, move);
	}

	public void Die()
	{
		anim.SetTrigger (deathID);
	}
}
