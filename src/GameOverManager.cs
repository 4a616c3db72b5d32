/*
 * Fills in the game-over screen: Start writes the localized ad-reward text, the last avatar's
 * thumbnail and the run's distance, submits that distance to the leaderboard and updates the
 * stored best score. The button handlers close this screen through UiManager before asking it to
 * open the ad, gacha or snapshot screen, while play-again reloads the current scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[System.Serializable]
public class GameOverManager : MonoBehaviour {

	private PlayerData playerData;
	private UiManager uiManager;

	private Player player;

	private GameObject socialManagerGo;
	private GameObject scoreSubmitMarker;

	public Text scoreTx;
	public GameObject bestScore;

	public Text adTx;
	public int adReward = 20;

	public Image photo;


	public virtual void Awake () {
		findComponents();
	}

	public virtual void findComponents () {
		playerData = GameObject.Find("PlayerData").GetComponent<PlayerData>();
		uiManager = GameObject.Find("UiManager").GetComponent<UiManager>();

		// Needs objects named PlayerData, UiManager and Player; SocialManager and ScoreSubmitAlert
		// are only stored here and used later in setScore.
		player = GameObject.Find("Player").GetComponent<Player>();

		socialManagerGo = GameObject.Find("SocialManager");
		scoreSubmitMarker = GameObject.Find("ScoreSubmitAlert");
	}

	// Use this for initialization
	public virtual void Start () {
		setComponents();
	}

	public virtual void setComponents () {
		setText();
		setPhoto();
		setScore();
	}

	public virtual void setText () {
		string txt = GameObject.Find("Localizer").GetComponent<Localizer>().getText("earn_coins");
		// As with the score text, the localized string needs an X where adReward is inserted.
		string[] arr = txt.Split("X"[0]);
		string txToDisplay = arr[0] + adReward + arr[1];
		adTx.text = txToDisplay;
	}

	public virtual void setPhoto () {
		string avatarName = playerData.getAvatarName(playerData.lastAvatarId);
		// Loads Resources/UI/photo_thumb_ plus the last avatar's name, so every avatar needs a
		// matching sprite there.
		photo.sprite = (Sprite)Resources.Load("UI/photo_thumb_" + avatarName, typeof(Sprite));
	}

	public virtual void setScore () {
		// SHOW SCORE
		int dist = UnityBuiltins.parseInt(player.dist);
		string distString = UnityBuiltins.parseInt(player.dist).ToString();
		string txt = GameObject.Find("Localizer").GetComponent<Localizer>().getText("end_result");
		string[] arr = txt.Split("X"[0]);
		string txToDisplay = arr[0] + distString + arr[1];
		scoreTx.text = txToDisplay;

		// LEADERBOARD
		socialManagerGo.SendMessage("submitScore", dist);

		// HIGH SCORE
		int currentHighScore = playerData.bestScore;
		// Strictly greater: equalling the best, e.g. best 120 and distance 120, neither updates it
		// nor shows the badge.
		if (dist > currentHighScore) {
			playerData.bestScore = dist;
			bestScore.SetActive(true);
		} else {
			bestScore.SetActive(false);
		}
		// Saved on every game over, whether or not the best score changed.
		playerData.saveAll();

		// Hide score marker
		scoreSubmitMarker.transform.localScale = new Vector3(0,0,0);
	}

	public virtual void onSelectShowAd () {
		removeGameOver();
		uiManager.showAd();
	}

	public virtual void onSelectGacha () {
		removeGameOver();
		uiManager.addGacha();
	}

	public virtual void onSelectSnapshot () {
		removeGameOver();
		uiManager.addSnapShot();
	}

	public virtual void removeGameOver () {
		uiManager.removeGameOver();
	}

	public virtual void remove () {
		Destroy(GameObject.Find("GameOver"));
	}

	public virtual void onSelectPlayAgainBtn () {
		Application.LoadLevel(Application.loadedLevel);
	}

	public virtual void onShowLeaderboards () {
		socialManagerGo.SendMessage("connectToSocial", true);
	}
}
