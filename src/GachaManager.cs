/*
 * Runs a paid prize draw: openGacha checks the player's coins, hides the menu, triggers the open
 * animation and starts giveGacha, which charges gachaCost, rolls a coin, board or avatar prize,
 * shows it under prizeHolder and records it in PlayerData. prizeType and prizeId keep the result
 * so usePrizeNow can equip it. The screen closes through UiManager.removeGacha from a button or by
 * itself ten seconds after the prize appears. The opened flag is never reset, so each instance
 * draws at most once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class GachaManager : MonoBehaviour {

	public Animator animatorToOpen;
	public GameObject gachaHolder;
	private bool opened;
	public Text costTx;
	public int gachaCost = 50;

	public GameObject[] uiToHide;
	public GameObject skipBtn;
	public GameObject warning;

	//MANAGERS
	private PlayerData playerData;
	private UiManager uiManager;
	private SoundManager soundManager;
	public AudioClip openSnd;
	public AudioClip failSnd;

	//PRIZE
	public GameObject prizeHolder;
	public Text prizeNameTx;
		//PRIZES
		public string[] gachaListAvatars;
		public string[] gachaListBoards;

		public GameObject useNowBtn;
		public GameObject continueBtn;

		public GameObject CoinPrize;

	public string prizeType;
	public int prizeId;


	public virtual void Awake () {
		findComponents();
	}

	public virtual void findComponents () {
		// Each named scene object must exist before Awake, since GetComponent on a failed Find
		// throws.
		playerData = GameObject.Find("PlayerData").GetComponent<PlayerData>();
		uiManager = GameObject.Find("UiManager").GetComponent<UiManager>();
		soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
	}

	// Use this for initialization
	public virtual void Start () {
		setComponents();
	}

	public virtual void setComponents () {
		setCost();
		warning.SetActive(false);
		prizeNameTx.text = "";
		hideEndUi();
	}

	public virtual void setCost () {
		string txt = GameObject.Find("Localizer").GetComponent<Localizer>().getText("open_for_coins");
		// The localized text must contain an X where the cost goes, e.g. a text Open for X with
		// gachaCost 50 becomes Open for 50; text after a second X is dropped.
		string[] arr = txt.Split("X"[0]);
		string txToDisplay = arr[0] + gachaCost + arr[1];
		costTx.text = txToDisplay;
	}

	// Update is called once per frame
	public virtual void Update () {
	
	}

	public virtual void openGacha () {
		// The else branch is also gated on !opened, so taps after a draw has begun do nothing,
		// while an underfunded tap shows the warning and plays the fail sound.
		if (!opened && playerData.coins >= gachaCost) {
			hideUi();
			animatorToOpen.SetTrigger("open");
			// The coroutine runs synchronously up to its first yield, so the coins are already
			// deducted and the prize spawned when this call returns.
			StartCoroutine(giveGacha());
			opened = true;
		} else if (!opened && playerData.coins < gachaCost) {
			warning.SetActive(true);
			if (soundManager.sfxOn) AudioSource.PlayClipAtPoint(failSnd, Camera.main.transform.position);
		}
	}

	public virtual void hideUi () {
		for (int i=0; i<uiToHide.Length; i++) {
			GameObject go = uiToHide[i];
			go.SetActive(false);
		}
		skipBtn.SetActive(false);
	}

	public virtual IEnumerator giveGacha () {
		playerData.coins -= gachaCost;
		if (soundManager.sfxOn) AudioSource.PlayClipAtPoint(openSnd, Camera.main.transform.position);

		// Integer Range excludes 10, giving odds of 20% avatar, 70% board and 10% coins.
		int type = Random.Range(0, 10); // 0-1 gives avatar, 2-8 gives board, 9 gives coins

		GameObject prize = null;
		int ranIndex;
		GameObject prefab = null;
		string avatarName = null;
		string boardName = null;
		string prizeName = null;

		if (type == 9) {
			// COINS
			prize = Instantiate(CoinPrize);
			prize.transform.parent = prizeHolder.transform;
			prize.transform.localPosition = new Vector3(0, -0.3f, 0);
			Vector3 transRot = prize.transform.eulerAngles;
			transRot.z = 0;
			prize.transform.eulerAngles = transRot;
			yield return new WaitForSeconds(1);
			iTween.MoveBy(prizeHolder, iTween.Hash("y", .7f, "time", 1f));
			prizeName = "120 COINS";
			prizeType = "coins";
			prizeId = 120;
			// With the default cost of 50 this draw nets 70 coins; the credit and save happen
			// after the one-second wait.
			playerData.coins += 120;
			playerData.saveAll();

		} else if (type > 1) {
			// BOARD
			ranIndex = Random.Range(0, gachaListBoards.Length);
			boardName = gachaListBoards[ranIndex];
			// The list entry must match both a prefab under Resources/boards and an entry of
			// playerData.boardNames, whose index becomes the board id.
			prefab = Resources.Load("boards/" + boardName) as GameObject;

			prize = Instantiate(prefab);
			prize.transform.parent = prizeHolder.transform;
			prize.transform.localPosition = new Vector3(0, 0, 0);
			prize.transform.rotation = Quaternion.identity;
			Vector3 transRot = prize.transform.eulerAngles;
			transRot.x = -90;
			prize.transform.eulerAngles = transRot;
			prize.transform.localScale = new Vector3(.03f, .03f, .03f);

				// Unlocked and saved before the wait, as soon as the prize is spawned.
				int boardIdToAdd = System.Array.IndexOf(playerData.boardNames, boardName);
				playerData.availableBoards.Add(boardIdToAdd);
				playerData.saveAll();
			
			yield return new WaitForSeconds(1);
			iTween.MoveBy(prizeHolder, iTween.Hash("y", .7f, "time", 1f));
			prizeName = playerData.getBoardLongName(boardIdToAdd) + " board";
			prizeType = "board";
			prizeId = boardIdToAdd;

		} else {
			// AVATAR
			ranIndex = Random.Range(0, gachaListAvatars.Length);
			avatarName = gachaListAvatars[ranIndex];
			prefab = Resources.Load("avatars/" + avatarName) as GameObject;

			prize = Instantiate(prefab);
			prize.transform.parent = prizeHolder.transform;
			prize.transform.localPosition = new Vector3(0, 0, 0);
			prize.transform.rotation = Quaternion.identity;
			Vector3 transRot = prize.transform.eulerAngles;
			transRot.y = 180;
			prize.transform.eulerAngles = transRot;
			prize.transform.localScale = new Vector3(.05f, .05f, .05f);

				int avatarIdToAdd = System.Array.IndexOf(playerData.avatarNames, avatarName);
				playerData.availableAvatars.Add(avatarIdToAdd);
				playerData.saveAll();
			
			yield return new WaitForSeconds(1);
			// The avatar rises 0.5 instead of the 0.7 used for boards and coins.
			iTween.MoveBy(prizeHolder, iTween.Hash("y", .5f, "time", 1f));
			prizeName = playerData.getAvatarLongName(avatarIdToAdd);
			prizeType = "avatar";
			prizeId = avatarIdToAdd;
		}

		prizeNameTx.text = prizeName;

		// SET LAYER TO UI
		prize.layer = LayerMask.NameToLayer("Overlay");
		foreach (Transform trans in prize.transform)
			trans.gameObject.layer = LayerMask.NameToLayer("Overlay");

		// Coins cannot be equipped, so only board and avatar prizes get the use-now button.
		if (prizeType == "coins") showEndUi(false); else showEndUi(true);

		yield return new WaitForSeconds(10);
		uiManager.removeGacha();
	}

	public virtual void hideEndUi() {
		useNowBtn.SetActive(false);
		continueBtn.SetActive(false);
	}

	public virtual void showEndUi(bool showUse) {
		if (showUse) useNowBtn.SetActive(true);
		continueBtn.SetActive(true);
	}

	/// <summary>
	/// Equips the last drawn prize by id; for coins nothing is set and the screen just closes.
	/// </summary>
	public virtual void usePrizeNow() {
		if (prizeType == "board") {
			playerData.boardId = prizeId;
		} else if (prizeType == "avatar") {
			playerData.avatarId = prizeId;
		}
		uiManager.removeGacha();
	}

	public virtual void onContinueBtn() {
		uiManager.removeGacha();
	}

	public virtual void remove() {
		Destroy(GameObject.Find("Gacha"));
	}

	public virtual void onTapSkip() {
		uiManager.removeGacha();
	}
}
