/*
 * Sets up the game-over panel: it softens the music, plays the end sounds, shows the score and
 * picks which sharing widgets and the replay-share button are visible. Start looks up the game
 * controller and the tagged recording component, and Showing looks them up again if it runs before
 * Start has. ShowShare, HideShare and HideRequestPermission switch the same widgets afterwards,
 * and OnDisable clears the entries placed under fbScores.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverController : MonoBehaviour 
{
	[SerializeField] private Text gameoverScore;
	[SerializeField] private GameObject fbshare, fbScores, fbPhotoShare, fbLogin, fbPostPermission, shareReplay;

	private GameController gc;
	private Recordings recordings;

	void Start()
	{
		gc = GameController.instance;
		recordings = GameObject.FindGameObjectWithTag("Recording").GetComponent<Recordings> ();
	}

	public void Showing()
	{
		// Showing can run before Start, so the references are looked up here while gc is still
		// unset.
		if (!gc) 
		{
			gc = GameController.instance;
			recordings = GameObject.FindGameObjectWithTag("Recording").GetComponent<Recordings> ();
		}

		SoundController.instance.MusicSoftenFor (4.5f);
		SoundController.instance.PlayGameOver ();
		SoundController.instance.PlayGG ();
		gameoverScore.text = gc.stats.score.ToString();
		if (Facebook.Unity.FB.IsLoggedIn)
		{ 
			fbshare.SetActive (true);
			if (gc.social.CanPostToFB()) 
			{
				// Integer Random.Range excludes its upper bound, so 0, 1 and 2 are equally likely
				// and the photo share shows about one time in three, never when
				// FBController.enabled is false.
				bool show = FBController.enabled ? Random.Range (0, 3) == 2 : false;
				fbPhotoShare.SetActive (show);
				gc.social.UpdateFBScore (gc.stats.highScore.ToString ());
				fbPostPermission.SetActive (false);
			}
			else
				fbPostPermission.SetActive (true);
			gc.social.FetchFBScores ();
			fbLogin.SetActive (false);

		}
		else {
			// When not logged in, a coin flip (0 or 1) decides which one of the share and login
			// buttons is shown.
			bool isLoginFB = Random.Range (0, 2) == 1;
			fbshare.SetActive (isLoginFB);
			fbLogin.SetActive (!isLoginFB);
			fbPhotoShare.SetActive (false);
			fbPostPermission.SetActive (false);
		}

		if (recordings.hasRecording) 
		{
			recordings.Stop ();
			shareReplay.SetActive (true);
		}
		else 
			shareReplay.SetActive (false);
	}

	public void ShowShare()
	{
		fbPostPermission.SetActive (false);
		fbLogin.SetActive (false);
		fbshare.SetActive (true);
	}

	public void HideShare()
	{
		fbPostPermission.SetActive (false);
		fbshare.SetActive (false);
		fbPhotoShare.SetActive (false);
		fbLogin.SetActive (false);

	}

	public void HideRequestPermission()
	{
		fbPostPermission.SetActive (false);
	}

	void OnDisable()
	{
		// Destroy takes effect at the end of the frame, so childCount stays fixed during the loop
		// and each index still refers to a child.
		for (int i = 0; i < fbScores.transform.childCount; i++) 
		{
			Destroy (fbScores.transform.GetChild (i).gameObject);
		}
	}
}
