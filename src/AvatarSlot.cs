/*
 * Shows the avatar for a fixed slot id. Awake locates the PlayerData object. Start loads the
 * prefab that PlayerData names for slotId from Resources/avatars and parents it under this object.
 * It then sets the prefab's layer, scale and rotation.
 */
using UnityEngine;

[System.Serializable]
public class AvatarSlot : MonoBehaviour 
{
    public int slotId;
    private PlayerData playerData;
	public virtual void Awake () 
    {
        findComponents();
    }
    public virtual void findComponents () {
        playerData = GameObject.Find("PlayerData").GetComponent<PlayerData>();
    }
	public virtual void Start () {
        setComponents();
    }
    public virtual void setComponents () {
        addAvatarToSlot();
    }
    public virtual void addAvatarToSlot () {

        var name = playerData.getAvatarName(slotId);

        GameObject pref = (GameObject)Resources.Load("avatars/"+name);

        var model = Instantiate(pref);

        model.transform.parent = transform;

        model.transform.localPosition = new Vector3(0, 0, 0);

        // Only the model's first child gets the downward offset of 13 and the Overlay layer.
        // Deeper children keep their own position and layer.
        model.transform.GetChild(0).localPosition = new Vector3(0, -13, 0); // this is the hack

        model.layer = LayerMask.NameToLayer("Overlay");

        model.transform.GetChild(0).gameObject.layer = LayerMask.NameToLayer("Overlay");

        model.transform.localScale = new Vector3(0.08f,0.08f,0.08f);

        Vector3 angles = model.transform.eulerAngles;
        angles.y = 180;
        model.transform.eulerAngles = angles;

    }
}
