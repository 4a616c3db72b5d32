/*
 * Holds the sound-effect and music switches, restores them from ES2 storage on Start and syncs the
 * StateBtn buttons to them. refresh applies the switches by setting every bgSounds volume to 1 or
 * 0 and a BgMusic object's volume to 0.8 or 0, then saves both flags. The play methods fire
 * one-shot clips only while sfxOn is true.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundManager : MonoBehaviour {
	private GameObject soundBtn;
	private GameObject musicBtn;
	public bool sfxOn;
	public bool musicOn;
	public AudioSource[] bgSounds;
	public AudioClip splashSnd;
	public AudioClip coinSnd;
	public AudioClip dolphinSnd;
	private AudioSource audioSource;
	
	public SoundManager() {
		sfxOn = true;
		musicOn = true;
	}
	
	public virtual void Awake() {
		findComponents();
	}
	
	public virtual void Start() {
		setComponents();
		refresh();
	}
	
	public virtual void findComponents() {
		soundBtn = GameObject.Find("SoundBtn");
		musicBtn = GameObject.Find("MusicBtn");
		audioSource = GetComponent<AudioSource>();
	}
	
	public virtual void setComponents() {
		// Stored values replace the constructor defaults only when their key exists, so a first
		// run starts with both switches on.
		if (ES2.Exists("sfxOn")) sfxOn = ES2.Load<Boolean>("sfxOn");
		if (ES2.Exists("musicOn")) musicOn = ES2.Load<Boolean>("musicOn");
		soundBtn.GetComponent<StateBtn>().isOn = sfxOn;
		musicBtn.GetComponent<StateBtn>().isOn = musicOn;
		soundBtn.GetComponent<StateBtn>().updateImage();
		musicBtn.GetComponent<StateBtn>().updateImage();
	}
	
	public virtual void setAllSfx(float v) {
		for (int i = 0; i < bgSounds.Length; i++) {
			AudioSource audioSource = bgSounds[i];
			audioSource.volume = v;
		}
	}
	
	public virtual void refresh() {
		if (sfxOn) {
			setAllSfx(1f);
		} else {
			setAllSfx(0f);
		}
		GameObject music = null;
		if (musicOn) {
			music = GameObject.Find("BgMusic");
			// When no object named BgMusic exists, the music step is skipped and only the flags
			// are saved.
			if (music) music.GetComponent<AudioSource>().volume = 0.8f;
		} else {
			music = GameObject.Find("BgMusic");
			if (music) music.GetComponent<AudioSource>().volume = 0.0f;
		}
		// Saving on every refresh keeps storage matched to each toggle made from the UI.
		ES2.Save<Boolean>(sfxOn, "sfxOn");
		ES2.Save<Boolean>(musicOn, "musicOn");
	}
	
	public virtual void playCoin() {
		if (sfxOn) audioSource.PlayOneShot(coinSnd, 0.7f);
	}
	
	public virtual void playSplash() {
		if (sfxOn) audioSource.PlayOneShot(splashSnd, 1.0f);
	}
	
	public virtual void playDolphin() {
		if (sfxOn) audioSource.PlayOneShot(dolphinSnd, 0.7f);
	}
}
