/*
 * Runs the settings screen. Awake looks up the scene managers by name. Start shows the social
 * sign-in state and hides the language picker. The button handlers change the language through
 * Localizer, sign out through SocialManager, open urlToOpen, load the vr_loader scene, or ask
 * UiManager to close the screen.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class SettingsManager : MonoBehaviour

{
    PlayerData playerData;
    UiManager uiManager;
    Player player;
    GameObject socialManagerGo;
    public string urlToOpen;
    public Text userNameTx;
    public GameObject lanSelect;

    public SettingsManager()
    {
    }

    public virtual void Awake() => this.findComponents();

    public virtual void findComponents()
    {
        playerData = GameObject.Find("PlayerData").GetComponent<PlayerData>();
        uiManager = GameObject.Find("UiManager").GetComponent<UiManager>();
        player = GameObject.Find("Player").GetComponent<Player>();
        socialManagerGo = GameObject.Find("SocialManager");
    }

    public virtual void Start() => this.setComponents();

    public virtual void setComponents()
    {
        // A user name of "Uninitialized", empty or a single space counts as not signed in, the
        // same as null.
        if (Social.localUser.userName == "Uninitialized" || Social.localUser.userName == string.Empty || Social.localUser.userName == " " || Social.localUser.userName == null)
        {
            userNameTx.text = "not signed in";
        }
        else
        {
            this.userNameTx.text = "connected as " + Social.localUser.userName;
        }
        this.hideLanSelect();
    }

    public virtual void hideLanSelect() => lanSelect.SetActive(false);

    public virtual void showLanSelect()
    {
        this.lanSelect.SetActive(true);
    }

    public virtual void onSelectLanguage(string lanId)
    {
        // Localizer is looked up by name on each call; without it the SendMessage call throws. The
        // picker closes after the choice is made.
        GameObject.Find("Localizer").SendMessage("setLanId", lanId);
        this.hideLanSelect();
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Destroys whichever scene object is named "Settings".
    /// </summary>
    public virtual void remove() => Destroy(GameObject.Find("Settings"));

    public virtual void onDisconnect()
    {
        socialManagerGo.SendMessage("logOutOfSocial");
        // The label is reset here directly rather than read back from the social user.
        userNameTx.text = "not signed in";
    }

    public virtual void gotoUrl() => Application.OpenURL(this.urlToOpen);

    public virtual void onBack() => uiManager.removeSettings();

    public virtual void onVrMode() => this.gotoVr();

    public virtual void gotoVr() => Application.LoadLevel("vr_loader");

    public virtual void onSelectLan() => this.showLanSelect();

    public virtual void Main()
    {
    }
}
