/*
 * Keeps score, coins and turns in fields loaded from PlayerPrefs when a Stats is built. Save
 * writes back only the high score, coins and turns, so changes to those fields last only once Save
 * runs. The properties instead read and write PlayerPrefs on every access. Score, turnsUsed and
 * the double-income flag start at zero or false for each new Stats.
 */
using UnityEngine;

// The player's numbers. PlayerPrefs keeps them between starts.
public class Stats {

	public int score;
	public int highScore = PlayerPrefs.GetInt ("highScore", 0);
	public int coins = PlayerPrefs.GetInt ("coins", 1000);
	public int turns = PlayerPrefs.GetInt ("turns", 250);
	public int turnsUsed;
	public bool doubleIncomeBuff;

	// One count a shop tile, by sibling index; empty until the tiles add theirs.
	public int[] ShopQty {
		get {
			string saved = PlayerPrefs.GetString ("shopQty", "");
			// Counts are stored comma-joined, so {3,0,2} saves as "3,0,2" and reads back as three
			// ints. An empty string must give an empty array, because splitting it yields one
			// empty item that int.Parse rejects.
			return saved.Length == 0 ? new int[0] : System.Array.ConvertAll (saved.Split (','), int.Parse);
		}
		set { PlayerPrefs.SetString ("shopQty", string.Join (",", value)); }
	}

	public int LastRunDay {
		get { return PlayerPrefs.GetInt ("lastRunDay", 0); }
		set { PlayerPrefs.SetInt ("lastRunDay", value); }
	}

	public int Shopped {
		get { return PlayerPrefs.GetInt ("shopped", 0); }
		set { PlayerPrefs.SetInt ("shopped", value); }
	}

	public int AdsViewed {
		get { return PlayerPrefs.GetInt ("adsViewed", 0); }
		set { PlayerPrefs.SetInt ("adsViewed", value); }
	}

	public bool MusicOn {
		get { return PlayerPrefs.GetInt ("musicOn", 1) == 1; }
		set { PlayerPrefs.SetInt ("musicOn", value ? 1 : 0); }
	}

	public bool SoundOn {
		get { return PlayerPrefs.GetInt ("soundOn", 1) == 1; }
		set { PlayerPrefs.SetInt ("soundOn", value ? 1 : 0); }
	}

	public void AddCoins (int amount) {
		coins += amount;
	}

	public void GrantTurns (int amount) {
		turns += amount;
	}

	public void GrantDoubleIncomeBuff () {
		doubleIncomeBuff = true;
		GameController.instance.buff.BeginDoubleIncomeBuff ();
	}

	public bool IsTutorial () {
		return PlayerPrefs.GetInt ("tutorialDone", 0) == 0;
	}

	public void CompleteTutorial () {
		PlayerPrefs.SetInt ("tutorialDone", 1);
	}

	public void Save () {
		if (score > highScore) {
			highScore = score;
		}
		PlayerPrefs.SetInt ("highScore", highScore);
		PlayerPrefs.SetInt ("coins", coins);
		PlayerPrefs.SetInt ("turns", turns);
	}
}
