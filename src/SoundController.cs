/*
 * Acts as the global audio player. The first instance stores itself in the static field, and later
 * copies destroy their GameObject. Init waits until GameController has stats, then after half a
 * second applies the saved music and sound settings and starts the music. Each Play helper plays
 * its InAudio node on this GameObject. The toggles flip a setting, store it in stats and refresh
 * the HUD text, and MusicSoftenFor lowers the music for a while and then raises it back in steps.
 */
using UnityEngine;
using System.Collections;

public class SoundController : MonoBehaviour
{
	public InAudioNode kGameover, kMenuOpen, kMenuClose, kClick, kPlaceItem, kUpgrade, kDestroy, kCantPlace, kPress, kCoins,
	kItemShopped, kOutOfStock, kChestOpen, kFantastic, kCombo, kAwesome, kEpic, kOMG, kInsane, kWoah, kGG, kNeedCoins, 
	kSweet, kSweet2, kOops;

	public InMusicGroup music;
	public InAudioNode soundNode;

	private GameController gc;

	private static SoundController _instance;
	public static SoundController instance
	{
		get
		{
			// If instance is read before any Awake has run, the getter finds the component in the
			// scene itself.
			if (_instance == null)
			{
				_instance = GameObject.FindObjectOfType<SoundController>();

				if(_instance.dontDestroyOnLoad)
					GameObject.DontDestroyOnLoad(_instance.gameObject);
			}

			return _instance;
		}
	}

	private bool dontDestroyOnLoad;
	void Awake()
	{
		if (_instance == null)
		{
			Setup ();

			_instance = this;

			if (dontDestroyOnLoad)
				GameObject.DontDestroyOnLoad (this);
		}
		else if (this != _instance)
		{
			Destroy(this.gameObject);
		}
	}

	void Setup()
	{
		StartCoroutine ("Init");
	}

	IEnumerator Init()
	{
		// Yields one frame each time stats is still null, so the saved settings below are read
		// only after GameController has them.
		while (true) 
		{
			if (GameController.instance.stats == null)
				yield return null;
			else {
				this.gc = GameController.instance;
				break;
			}
		}
		Debugger.Log ("SoundController Loaded");

		yield return new WaitForSeconds (0.5f);

		if (!gc.stats.MusicOn) { InAudio.Music.Mute (music, true); }
		if (!gc.stats.SoundOn) { InAudio.SetVolumeForAudioFolder (soundNode, 0f); }

		PlayMusic ();
	}

	void PlayMusic()
	{
		InAudio.Music.Play(music);
	}
	public void MusicToggle()
	{
		// Here toggle is true while the music plays, meaning "mute now", and the saved MusicOn is
		// its negation.
		bool toggle = !InAudio.Music.IsMuted (music);

		MyAnalytics.LogClick ("Turning music " + ((toggle == true) ? "OFF" : "ON"));
		InAudio.Music.Mute (music, toggle);
		gc.stats.MusicOn = !toggle;
		gc.hud.UpdateSoundToggleText ();

	}
	public void SoundToggle()
	{
		// Here toggle is the new SoundOn value: true sets the folder volume to 1, and false sets
		// it to 0.
		bool toggle = !gc.stats.SoundOn;

		MyAnalytics.LogClick ("Turning sound " + ((toggle == true) ? "ON" : "OFF"));
		InAudio.SetVolumeForAudioFolder(soundNode, ((toggle == true)? 1 : 0));
		gc.stats.SoundOn = toggle;
		gc.hud.UpdateSoundToggleText ();
	}

	public void PlayClick()
	{ 
		Play (kClick);
	}
	public void PlayGameOver()
	{ 
		Play (kGameover);
	}
	public void PlayGG()
	{
		Play (kGG);
	}
	/// <summary>
	/// Stops the praise sounds first, so the combo sound does not play over them.
	/// </summary>
	public void PlayCombo()
	{
		InAudio.Stop (this.gameObject, kEpic);
		InAudio.Stop (this.gameObject, kAwesome);
		InAudio.Stop (this.gameObject, kInsane);
		Play (kCombo);
	}
	public void PlayCantPlace()
	{
		Play (kCantPlace);
	}

	public void PlaySweet2()
	{
		Play (kSweet2);
	}

	public void PlaySweet()
	{
		Play (kSweet);
	}

	public void PlayOops()
	{
		Play (kOops);
	}

	public void PlayUpgrade()
	{ 
		Play (kUpgrade);
	}
	public void PlayChestOpen()
	{ 
		Play (kChestOpen);
	}
	public void PlayCoins()
	{ 
		Play (kCoins);
	}
	public void PlayPlaceItem()
	{ 
		Play (kPlaceItem);
	}
	public void PlayDestroy()
	{ 
		Play (kDestroy);
	}
	public void PlayPress()
	{ 
		Play (kPress);
	}
	public void PlayMenuOpen()
	{ 
		Play (kMenuOpen);
	}
	public void PlayMenuClose()
	{ 
		Play (kMenuClose);
	}
	public void PlayOMG()
	{
		Play (kOMG);
	}
	public void PlayWoah()
	{ 
		Play (kWoah);
	}
	public void PlayInsane()
	{ 
		Play (kInsane);
	}
	public void PlayEpic()
	{ 
		Play (kEpic);
	}
	public void PlayAwesome()
	{ 
		Play (kAwesome);
	}
	public void PlayOutOfStock()
	{ 
		Play (kOutOfStock);
	}
	public void PlayNeedCoins()
	{ 
		Play (kNeedCoins);
	}
	public void PlayItemShopped()
	{ 
		Play (kItemShopped);
	}
	void Play (InAudioNode sound)
	{ 
		InAudio.Play (this.gameObject, sound);
	}
	public void MusicSoftenFor(float time)
	{
		StartCoroutine (SoftenMusic(time));	
	}
	/// <summary>
	/// The volume holds at 0.5 for howLong seconds, then rises by 0.1 every 0.05 s to 1.0. For
	/// example, Showing's 4.5 s call brings the volume back to full about 4.7 s later.
	/// </summary>
	IEnumerator SoftenMusic(float howLong)
	{
		InAudio.Music.SetVolume (music, 0.5f);
		yield return new WaitForSeconds (howLong);
		InAudio.Music.SetVolume (music, 0.6f);
		yield return new WaitForSeconds (0.05f);
		InAudio.Music.SetVolume (music, 0.7f);
		yield return new WaitForSeconds (0.05f);
		InAudio.Music.SetVolume (music, 0.8f);
		yield return new WaitForSeconds (0.05f);
		InAudio.Music.SetVolume (music, 0.9f);
		yield return new WaitForSeconds (0.05f);
		InAudio.Music.SetVolume (music, 1.0f); 
		yield return null;
	}
}
