/*
 * Routes UI buttons to the FBController on the same GameObject, found in Start. The click handlers
 * also play the click sound and log an analytics event, while the permission and score calls pass
 * straight through. Rate opens a store page.
 */
using UnityEngine;

public class SocialController : MonoBehaviour 
{
	private FBController fb;

	void Start()
	{
		fb = GetComponent<FBController>();
	}

	public void ShareForTurns()
	{
		SoundController.instance.PlayClick ();
		fb.ShareFB ();
		MyAnalytics.LogClick ("Share FB");
	}

	public void LoginFB()
	{
		SoundController.instance.PlayClick ();
		fb.LoginFB ();
		MyAnalytics.LogClick ("Login FB");
	}

	/// <summary>
	/// Performs the same login as LoginFB, and only the analytics label differs, so the two entry
	/// points can be told apart.
	/// </summary>
	public void LoginFBFromRanking()
	{
		SoundController.instance.PlayClick ();
		fb.LoginFB ();
		MyAnalytics.LogClick ("Login FB from Ranking");
	}

	public void UpdateFBScore(string score)
	{
		fb.UpdateScore (score);
	}

	public void FetchFBScores()
	{
		fb.FetchTopScores ();
	}

	public void FetchFBRanking()
	{
		MyAnalytics.LogClick ("Fetch FB Ranking");
		fb.FetchFriendsRanking ();
	}

	public void Rate()
	{
		SoundController.instance.PlayClick ();
		MyAnalytics.LogClick ("Rate");
		Application.OpenURL ("market://details?id=com.example.puzzlecastle");
	}

	public bool CanPostToFB() 
	{
		return fb.CanPostToFB();
	}

	public bool CanSeeFriends()
	{
		return fb.CanSeeFriends();
	}

	public void ReadScoresPermission()
	{
		fb.ReadScoresPermission ();
	}

	public void PostPermission()
	{
		fb.PostPermission ();
	}
}
