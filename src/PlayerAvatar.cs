/*
 * Builds the visible rider model. It loads a prefab from Resources/avatars by the name PlayerData
 * gives for the current avatarId, then parents it here as "AvatarModel" at local (-7, 0, 0) with a
 * level rotation and unit scale. Player reaches this model by the path "PlayerAvatar/AvatarModel",
 * so the name matters. refresh destroys the model and builds it again.
 */
using UnityEngine;
[System.Serializable]
public class PlayerAvatar : MonoBehaviour
{

    // settings
    public int avatarId;
    GameObject avatarModel;
    PlayerData playerData;

    public bool inGame = true;
    public bool vrMode;

    public virtual void Awake() => this.findComponents();

    public virtual void findComponents() => this.playerData = GameObject.Find("PlayerData").GetComponent<PlayerData>();

    public virtual void Start() => this.addAvatar();

    public virtual void addAvatar()
    {
        this.avatarId = this.playerData.avatarId;
        string avatarName = this.playerData.getAvatarName(this.avatarId);
        // Resources.Load returns null when no asset has that name, and Instantiate then throws.
        GameObject avatarPref = (GameObject)Resources.Load("avatars/" + avatarName);
        this.avatarModel = Instantiate(avatarPref);
        this.avatarModel.transform.parent = this.transform;
        this.avatarModel.name = "AvatarModel";
        this.avatarModel.transform.eulerAngles = new Vector3(0, 0, 0);
        this.avatarModel.transform.localPosition = new Vector3(-7, 0, 0);
        this.avatarModel.transform.localScale = new Vector3(1, 1, 1);
        if (this.vrMode)
        {
            // In VR the model is built but hidden.
            this.avatarModel.SetActive(false);
        }
        if (!(this.inGame))
        {
            // Outside play, the model and its direct children move to the Snapshot layer; deeper
            // children keep their own layer.
            this.avatarModel.layer = LayerMask.NameToLayer("Snapshot");
            foreach (Transform x in this.avatarModel.transform)
            {
                x.gameObject.layer = LayerMask.NameToLayer("Snapshot");
            }
        }

    }

    public virtual void refresh()
    {
        Destroy(this.avatarModel);
        this.addAvatar();
    }

    public virtual void Main()
    {
    }
}
