/*
 * For 200 coins, places one uniformly chosen entry of items into the game's current spawn.
 */
using UnityEngine;

public class RandomItemController : MonoBehaviour
{
	[SerializeField] private int[] items;

	public void SpinForItem()
	{
		GameController.instance.stats.AddCoins (-200);
		Spin ();
	}

	private void Spin()
	{
		int randId = Random.Range (0, items.Length);

		GameController.instance.currentSpawn.SetItem(items[randId], false, false);
	}
}
