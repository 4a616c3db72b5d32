/*
 * Builds the end-of-run score card. setText fills the localized "end_result" template with the
 * rider's whole-number distance. setTrigger waits 0.5 s, sends the same number to SnapShotCamera
 * through doSnapShot, then waits 1 s and asks UiManager to remove the snapshot. Every reference
 * comes from a lookup by name in Awake.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
[System.Serializable]
public class SnapShotManager : MonoBehaviour

{

    // globals
    PlayerData playerData;
    UiManager uiManager;

    Player player;
    public Text scoreTx;
    public GameObject snapShot;

    public SnapShotManager()
    {
    }

    public virtual void Awake() => this.findComponents();

    public virtual void findComponents()
    {
        snapShot = GameObject.Find("SnapShotCamera");
        playerData = GameObject.Find("PlayerData").GetComponent<PlayerData>();
        player = GameObject.Find("Player").GetComponent<Player>();
        scoreTx = GameObject.Find("SnapScoreTx").GetComponent<Text>();
        uiManager = GameObject.Find("UiManager").GetComponent<UiManager>();
    }

    public virtual void Start()
    {
        this.setComponents();
        StartCoroutine(this.setTrigger());
    }

    public virtual void setComponents() => this.setText();

    public virtual void setText()
    {
        if (player)
        {
            int dist = UnityScript.Lang.UnityBuiltins.parseInt(player.dist);
            string mStr = dist.ToString();
            string resultStr = GameObject.Find("Localizer").GetComponent<Localizer>().getText("end_result");
            // The template is split at 'X', and the distance goes between the first two parts. For
            // example "You rode X m" with a distance of 42 gives "You rode 42 m". A template with
            // no X throws on mxStr[1], and text after a second X is dropped.
            string[] mxStr = resultStr.Split(new char[] { 'X' });
            string comStr = mxStr[0] + mStr + mxStr[1];
            this.scoreTx.text = comStr;
        }
    }

    public virtual IEnumerator setTrigger()
    {
        // wait for logo to show
        yield return new WaitForSeconds(0.5f);
        string pStr = UnityScript.Lang.UnityBuiltins.parseInt(player.dist).ToString();
        snapShot.SendMessage("doSnapShot", pStr);
        yield return new WaitForSeconds(1);
        this.uiManager.removeSnapShot();
    }

    public virtual void Update()
    {
    }

    public virtual void remove() => Destroy(GameObject.Find("SnapShot"));

    public virtual void Main()
    {
    }
}
