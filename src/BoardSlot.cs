/*
 * Displays the board for a fixed slot id. Awake finds PlayerData. Start loads the prefab
 * PlayerData names for slotId from Resources/boards and parents it here at the local origin. It
 * then scales the prefab to 0.05, tilts it to -90 degrees on x and puts it on the Overlay layer.
 */
using UnityEngine;

[System.Serializable]
public class BoardSlot : MonoBehaviour 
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
        addBoardToSlot();
    }
    public virtual void addBoardToSlot () 
    {
        var name = playerData.getBoardName(slotId);

        GameObject pref = (GameObject)Resources.Load("boards/"+name);

        var model = Instantiate(pref);

        model.transform.parent = transform;

        model.transform.localPosition = new Vector3(0, 0, 0);

        model.transform.localScale = new Vector3(0.05f,0.05f,0.05f);

        Vector3 angles = model.transform.eulerAngles;
        angles.x = -90;
        model.transform.eulerAngles = angles;
        
        model.layer = LayerMask.NameToLayer("Overlay");

        // Only direct children join Overlay; deeper descendants keep their layers.
        foreach ( Transform child in model.transform ) {
        
             child.gameObject.layer = LayerMask.NameToLayer("Overlay");
             
        }
        
    }
}
