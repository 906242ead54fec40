using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

/// <summary>
/// Drives the Everyplay recording controls. The Everyplay icon appears only after ReadyForRecording
/// reports enabled, and only then is everyplayImage assigned.
/// </summary>
public class Recordings : MonoBehaviour {

	[SerializeField]GameObject everyplay, actionButton, stopButton, shareButton, showButton;
	[SerializeField]Sprite[] actionIcon, mainIcon;
	[SerializeField]Image actionImage;
	Image everyplayImage;
	bool shown;
	public bool hasRecording;

	// Use this for initialization
	void Start () {
		//register for
		Everyplay.ReadyForRecording += OnReadyForRecording;
		Everyplay.RecordingStarted += RecordingStartedDelegate;
		Everyplay.RecordingStopped += RecordingStoppedDelegate;
	}

	/// <summary>
	/// Everyplay events are static, so an instance destroyed without unsubscribing would still get
	/// callbacks.
	/// </summary>
	void OnDestroy () {
		//unregister
		Everyplay.ReadyForRecording -= OnReadyForRecording;
		Everyplay.RecordingStarted -= RecordingStartedDelegate;
		Everyplay.RecordingStopped -= RecordingStoppedDelegate;
	}
	
	public void OnReadyForRecording (bool enabled) {
		if (enabled)
			//when ready, create a new recording button
			SetupRecording();
	}
	
	/// <summary>
	/// Relies on SetupRecording having run first, because everyplayImage is assigned only there.
	/// </summary>
	public void RecordingStartedDelegate () {
		//change everyplay ui state to stop icon
		everyplayImage.sprite = mainIcon[1];
	}
	
	public void RecordingStoppedDelegate () {
		//change everyplay ui state to start icon
		everyplayImage.sprite = mainIcon[0];
	}

	void SetupRecording () {
		//turn on everyplay sprite icon
		everyplay.SetActive(true);
		everyplayImage = everyplay.GetComponent<Image>();
	}

	/// <summary>
	/// Three states cycle: not recording starts a recording, recording unpaused pauses it, and
	/// paused resumes it.
	/// </summary>
	public void Action(){
		if (!Everyplay.IsRecording()){//if not recording
			Record ();
		}else if (Everyplay.IsRecording() && !Everyplay.IsPaused()){//if recording and not paused
			Pause ();
		}else if (Everyplay.IsRecording() && Everyplay.IsPaused()){//if paused
			Resume ();
		}
	}

	public void ToggleActions (){
		//toggle vidoe action buttons
		shown = !shown;
		if (shown){
			MoveIn ();
			// Started by name so StopCoroutine("AutoHide") can cancel it; a coroutine started by
			// string can only be stopped by string.
			StartCoroutine("AutoHide");
		}else{
			StopCoroutine("AutoHide");
			MoveOut();
		}
	}

	IEnumerator AutoHide(){
		//automatically hide after 15 seconds
		yield return new WaitForSeconds(15.0f);
		MoveOut();
	}

	/// <summary>
	/// Buttons are activated before animating in, because MoveOut never deactivates them.
	/// </summary>
	void MoveIn (){
		//move the actions in
		actionButton.SetActive(true);
		stopButton.SetActive(true);
		shareButton.SetActive(true);
		showButton.SetActive(true);
		GUIAnimSystem.Instance.MoveIn (actionButton.transform, true);
		GUIAnimSystem.Instance.MoveIn (stopButton.transform, true);
		GUIAnimSystem.Instance.MoveIn (shareButton.transform, true);
		GUIAnimSystem.Instance.MoveIn (showButton.transform, true);
	}

	void MoveOut (){
		//out animate the actions
		shown = false;
		GUIAnimSystem.Instance.MoveOut (actionButton.transform, true);
		GUIAnimSystem.Instance.MoveOut (stopButton.transform, true);
		GUIAnimSystem.Instance.MoveOut (shareButton.transform, true);
		GUIAnimSystem.Instance.MoveOut (showButton.transform, true);
	}

	public void Pause () {
		//analytics
		MyAnalytics.LogClick ("pause record");
		//pause recording
		Everyplay.PauseRecording ();
		//change action button sprite
		actionImage.sprite = actionIcon[0];
	}
	
	public void Resume () {
		//analytics
		MyAnalytics.LogClick ("resume record");
		//resume recording
		Everyplay.ResumeRecording ();
		//change action button sprite
		actionImage.sprite = actionIcon[1];
	}

	public void Record () {
		//analytics
		hasRecording = true;
		MyAnalytics.LogClick ("record");
		//start recording
		Everyplay.StartRecording ();
		//change action button sprite
		actionImage.sprite = actionIcon[1];
	}

	public void Stop () {
		//analytics
		MyAnalytics.LogClick ("stop record");
		//stop recording
		Everyplay.StopRecording ();
		//change action button sprite
		actionImage.sprite = actionIcon[0];
	}

	/// <summary>
	/// Attaches the current turns and score to the video, so Share calls this before opening the
	/// modal.
	/// </summary>
	public void SetMetaData () {
		Everyplay.SetMetadata ("turns", GameController.instance.stats.turnsUsed);
		Everyplay.SetMetadata ("score", GameController.instance.stats.score);
	}
	
	public void Share () {
		//change action button sprite
		actionImage.sprite = actionIcon[0];
		SetMetaData ();
		//analytics
		MyAnalytics.LogClick ("share everyplay");
		//show sharing modal
		Everyplay.ShowSharingModal();
	}

	public void Show () {
		//analytics
		MyAnalytics.LogClick ("show everyplay");
		//open the everyplay main ui
		Everyplay.Show();
	}

}
