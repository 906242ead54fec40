using UnityEngine;

// Plain and rewarded ads. Removing ads skips only the plain ones.
public class Ads : MonoBehaviour {

	public void ShowNoRewardAd () {
		if (PlayerPrefs.GetInt ("adsRemoved", 0) == 0) {
			Advertisement.Show ("video", null);
		}
	}

	public void ShowTurnAds () {
		Advertisement.Show ("rewardedVideo", finished => {
			if (finished) {
				GameController.instance.stats.GrantTurns (50);
				GameController.instance.hud.ShowNoTurns (false);
			}
		});
	}

	public void ShowCoinAds () {
		Advertisement.Show ("rewardedVideo", finished => {
			if (finished) {
				GameController.instance.stats.AddCoins (400);
			}
		});
	}

	public void RemoveAds () {
		PlayerPrefs.SetInt ("adsRemoved", 1);
	}
}
