/*
 * Drives the menu screens. Each add method hides the main menu, clears ready and instantiates one
 * prefab as overlay. The matching remove method broadcasts remove to that overlay, then restores
 * the menus or shows game over. Only the latest overlay is held, so a remove acts on whichever
 * add, showAd or showGameOver ran last. Sound and music taps flip a StateBtn and pass its state to
 * SoundManager, which applies and saves it. Awake sets the screen orientation from vrMode, and
 * Start clears the score and hides the resurrect button or the VR message.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class UiManager : MonoBehaviour {
	private SoundManager soundManager;
	private GameObject soundBtn;
	private GameObject musicBtn;
	public GameObject CharacterCarousel;
	public GameObject BoardCarousel;
	public GameObject Settings;
	public GameObject Gacha;
	public GameObject GameOver;
	public GameObject SnapShot;
	public GameObject Ad;
	public GameObject[] mainMenuUi;
	public GameObject[] extraUi;
	private GameObject overlay;
	/// <summary>
	/// Cleared by every add method and set again by showMainMenu.
	/// </summary>
	public bool ready;
	public Player player;
	public GameObject score;
	public Image line;
	public GameObject startBtn;
	public bool vrMode;
	public GameObject resurectBtn;
	public GameObject countdown;
	public GameObject vrGameOver;
	
	public UiManager() {
		ready = true;
	}
	
	public virtual void Awake() {
		setScreen();
		findComponents();
	}
	
	public virtual void setScreen() {
		// VR gets landscape-left, anything else portrait, chosen in Awake before this object's
		// Start runs.
		if (vrMode) Screen.orientation = ScreenOrientation.LandscapeLeft; else Screen.orientation = ScreenOrientation.Portrait;
	}
	
	public virtual void Start() {
		setComponents();
	}
	
	public virtual void findComponents() {
		soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundBtn = GameObject.Find("SoundBtn");
		musicBtn = GameObject.Find("MusicBtn");
	}
	
	public virtual void setComponents() {
		score.GetComponent<Text>().text = string.Empty;
		// Only the element belonging to the current mode is hidden: the resurrect button outside
		// VR, the VR game-over message inside it.
		if (!vrMode) hideResurectBtn(); else hideVrRestartMsg();
	}
	
	public virtual void hideVrRestartMsg() {
		vrGameOver.SetActive(false);
	}
	
	public virtual void showVrRestartMsg() {
		vrGameOver.SetActive(true);
	}
	
	public virtual void onTapSoundBtn() {
		// The button switches first so SoundManager receives the new isOn, and refresh then
		// applies the volumes and saves both flags.
		soundBtn.GetComponent<StateBtn>().doSwitch();
		soundManager.sfxOn = soundBtn.GetComponent<StateBtn>().isOn;
		soundManager.refresh();
	}
	
	public virtual void onTapMusicBtn() {
		musicBtn.GetComponent<StateBtn>().doSwitch();
		soundManager.musicOn = musicBtn.GetComponent<StateBtn>().isOn;
		soundManager.refresh();
	}
	
	public virtual void addCharacterCarousel() {
		hideMainMenu();
		player.hide();
		hideControls();
		ready = false;
		overlay = UnityEngine.Object.Instantiate<GameObject>(CharacterCarousel);
		overlay.name = "CharacterCarousel";
	}
	
	public virtual void hideMainMenu() {
		for (int i = 0; i < mainMenuUi.Length; i++) {
			GameObject go = mainMenuUi[i];
			go.SetActive(false);
		}
	}
	
	public virtual void setStartButton() {
		startBtn.transform.FindChild("Text").gameObject.SetActive(false);
	}
	
	public virtual void fadeTutLine() {
	}
	
	public virtual void hideControls() {
		line.gameObject.SetActive(false);
		startBtn.SetActive(false);
	}
	
	public virtual void showControls() {
		line.gameObject.SetActive(true);
		startBtn.SetActive(true);
	}
	
	public virtual void showMainMenu() {
		for (int i = 0; i < mainMenuUi.Length; i++) {
			GameObject go = mainMenuUi[i];
			go.SetActive(true);
		}
		ready = true;
		hideResurectBtn();
	}
	
	public virtual void onTapCharacterSelectBtn() {
		addCharacterCarousel();
	}
	
	public virtual void removeCharacterCarousel() {
		// BroadcastMessage calls remove on this overlay object and all of its children, so each
		// part with a remove method tears itself down.
		overlay.BroadcastMessage("remove");
		player.show();
		showControls();
		// Needs a scene object named PlayerAvatar with that component, since a failed Find leaves
		// nothing to call GetComponent on.
		PlayerAvatar playerAvi = GameObject.Find("PlayerAvatar").GetComponent<PlayerAvatar>();
		playerAvi.refresh();
		showMainMenu();
	}
	
	public virtual void onTapBoardSelectBtn() {
		addBoardCarousel();
	}
	
	public virtual void addBoardCarousel() {
		hideMainMenu();
		player.hide();
		hideControls();
		ready = false;
		overlay = UnityEngine.Object.Instantiate<GameObject>(BoardCarousel);
		overlay.name = "BoardCarousel";
	}
	
	public virtual void removeBoardCarousel() {
		overlay.BroadcastMessage("remove");
		player.show();
		showControls();
		// Needs a scene object named PlayerBoard with a Board component, refreshed before the menu
		// returns.
		Board playerBoard = GameObject.Find("PlayerBoard").GetComponent<Board>();
		playerBoard.refresh();
		showMainMenu();
	}
	
	public virtual void removeGacha() {
		overlay.BroadcastMessage("remove");
		// Leaving the gacha goes to the game-over screen, not back to the main menu.
		showGameOver();
	}
	
	public virtual void addSettings() {
		hideMainMenu();
		// Settings also hides extraUi, which removeSettings shows again.
		hideAllUi();
		hideControls();
		ready = false;
		overlay = UnityEngine.Object.Instantiate<GameObject>(Settings);
		overlay.name = "Settings";
	}
	
	public virtual void removeSettings() {
		overlay.BroadcastMessage("remove");
		showAllUi();
		showControls();
		showMainMenu();
	}
	
	public virtual void onTapSkipGacha() {
		removeGacha();
	}
	
	public virtual void onTapGacha() {
		addGacha();
	}
	
	public virtual void addGacha() {
		hideMainMenu();
		ready = false;
		overlay = UnityEngine.Object.Instantiate<GameObject>(Gacha);
		overlay.name = "Gacha";
	}
	
	public virtual void addSnapShot() {
		hideMainMenu();
		// Unlike the carousels, the snapshot hides extraUi but leaves the player and controls as
		// they are.
		hideAllUi();
		ready = false;
		overlay = UnityEngine.Object.Instantiate<GameObject>(SnapShot);
		overlay.name = "SnapShot";
	}
	
	public virtual void removeSnapShot() {
		overlay.BroadcastMessage("remove");
		// showGameOver overwrites overlay with a new GameOver instance, so the snapshot has to be
		// messaged before this call.
		showGameOver();
		showAllUi();
	}
	
	public virtual void showGameOver() {
		Debug.Log("*SW* UI MANAGER Show Game over");
		// The score object stays hidden while the game-over overlay is up.
		score.SetActive(false);
		overlay = UnityEngine.Object.Instantiate<GameObject>(GameOver);
		overlay.name = "GameOver";
	}
	
	public virtual void gameOver() {
		showGameOver();
	}
	
	public virtual void removeGameOver() {
		overlay.BroadcastMessage("remove");
	}
	
	public virtual void hideAllUi() {
		for (int i = 0; i < extraUi.Length; i++) {
			GameObject go = extraUi[i];
			go.SetActive(false);
		}
	}
	
	public virtual void showAllUi() {
		for (int i = 0; i < extraUi.Length; i++) {
			GameObject go = extraUi[i];
			go.SetActive(true);
		}
	}
	
	public virtual void onAdComplete() {
		// Removes whatever overlay is current, which is the Ad one if showAd ran last, then shows
		// game over.
		overlay.BroadcastMessage("remove");
		showGameOver();
	}
	
	public virtual void showAd() {
		overlay = UnityEngine.Object.Instantiate<GameObject>(Ad);
		overlay.name = "Ad";
	}
	
	public virtual void onVrStart() {
		hideMainMenu();
		// The VR start skips the overlays, hiding the menu and starting the level at once.
		player.startLevel();
	}
	
	public virtual void hideResurectBtn() {
		resurectBtn.SetActive(false);
	}
	
	/// <summary>
	/// The countdown starts when the button appears, and any warning from a previous try is
	/// cleared and the price shown again.
	/// </summary>
	public virtual void showResurectBtn() {
		resurectBtn.SetActive(true);
		// SendMessage reaches only components on the countdown object itself, not on its children.
		countdown.SendMessage("countdown");
		resurectBtn.transform.FindChild("tx").gameObject.SetActive(true);
		resurectBtn.transform.FindChild("coinsTx").gameObject.SetActive(true);
		resurectBtn.transform.FindChild("coin").gameObject.SetActive(true);
		resurectBtn.transform.FindChild("warningTx").gameObject.SetActive(false);
	}
	
	public virtual void notEnoughCoinsForResurect() {
		// Hides the price parts and shows the warning, and showResurectBtn reverses this.
		resurectBtn.transform.FindChild("tx").gameObject.SetActive(false);
		resurectBtn.transform.FindChild("coinsTx").gameObject.SetActive(false);
		resurectBtn.transform.FindChild("coin").gameObject.SetActive(false);
		resurectBtn.transform.FindChild("warningTx").gameObject.SetActive(true);
	}
}
