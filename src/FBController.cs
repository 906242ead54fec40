using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;

// Facebook login, sharing, permissions and scores, behind SocialController on the same object.
public class FBController : MonoBehaviour {

	public static new bool enabled = true;

	[SerializeField]GameOverController gameOver;
	[SerializeField]FBEntry entry;
	[SerializeField]Transform scoreList, rankingList;

	public void LoginFB () {
		FB.LogInWithReadPermissions (new List<string> {"public_profile"}, result => {
			if (FB.IsLoggedIn) {
				gameOver.ShowShare ();
			}
		});
	}

	public void ShareFB () {
		FB.ShareLink (new System.Uri ("https://example.com/puzzlecastle"), callback: result => {
			if (!result.Cancelled && string.IsNullOrEmpty (result.Error)) {
				GameController.instance.stats.GrantTurns (20);
				gameOver.HideShare ();
			}
		});
	}

	public void PostPermission () {
		FB.LogInWithPublishPermissions (new List<string> {"publish_actions"}, result => {
			if (CanPostToFB ()) {
				gameOver.HideRequestPermission ();
			}
		});
	}

	public void ReadScoresPermission () {
		FB.LogInWithReadPermissions (new List<string> {"user_friends"}, result => {
			if (CanSeeFriends ()) {
				FetchFriendsRanking ();
			}
		});
	}

	public bool CanPostToFB () {
		return FB.IsLoggedIn && AccessToken.CurrentAccessToken.Permissions.Contains ("publish_actions");
	}

	public bool CanSeeFriends () {
		return FB.IsLoggedIn && AccessToken.CurrentAccessToken.Permissions.Contains ("user_friends");
	}

	public void UpdateScore (string score) {
		FB.API ("/me/scores", HttpMethod.POST, null, new Dictionary<string, string> {{"score", score}});
	}

	public void FetchTopScores () {
		FetchScores (scoreList, false);
	}

	public void FetchFriendsRanking () {
		FetchScores (rankingList, true);
	}

	// Fills the list with a row a score, highest first, after clearing the rows it had.
	void FetchScores (Transform list, bool ranked) {
		FB.API ("/app/scores", HttpMethod.GET, result => {
			if (!string.IsNullOrEmpty (result.Error)) {
				return;
			}
			for (int i = 0; i < list.childCount; i++) {
				Destroy (list.GetChild (i).gameObject);
			}
			List<object> data = (List<object>)result.ResultDictionary ["data"];
			for (int i = 0; i < data.Count; i++) {
				Dictionary<string, object> row = (Dictionary<string, object>)data [i];
				Instantiate (entry, list).SetScore (row ["score"].ToString (), (string)row ["name"], ranked ? (i + 1).ToString () : "", null);
			}
		});
	}
}
