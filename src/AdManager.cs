using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Plays a rewarded ad when the Ad overlay opens; one watched to the end earns the game over screen's
/// adReward in coins.
/// </summary>
[System.Serializable]
public class AdManager : MonoBehaviour
{
    private PlayerData playerData;
    private UiManager uiManager;

    public virtual void Awake () {
        findComponents();
    }

    public virtual void findComponents () {
        playerData = GameObject.Find("PlayerData").GetComponent<PlayerData>();
        uiManager = GameObject.Find("UiManager").GetComponent<UiManager>();
    }

    public virtual void Start () {
        setComponents();
    }

    public virtual void setComponents () {
        ShowOptions options = new ShowOptions();
        options.resultCallback = onAdResult;
        Advertisement.Show("rewardedVideo", options);
    }

    public virtual void onAdResult (ShowResult result) {
        if (result == ShowResult.Finished) {
            playerData.coins += uiManager.GameOver.GetComponent<GameOverManager>().adReward;
            playerData.saveAll();
        }
        uiManager.onAdComplete();
    }

    public virtual void remove () {
        Destroy(GameObject.Find("Ad"));
    }
}
