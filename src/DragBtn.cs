/*
 * Records this object's world x position in Start and restores it whenever reset is called,
 * keeping the current y and z.
 */
using UnityEngine;

[System.Serializable]
public class DragBtn : MonoBehaviour 
{
    private float resetPos;
	public virtual void Awake () 
    {
        findComponents();
	}

    public virtual void findComponents () {}
	public virtual void Start () 
    {
        setComponents();
	}
    public virtual void setComponents () 
    {
        resetPos = transform.position.x;
    }
    /// <summary>
    /// If reset runs before Start, x goes to 0, the field's default.
    /// </summary>
    public virtual void reset () 
    {
        Debug.Log("reset pos : "+resetPos);
        Vector3 pos = transform.position;
        pos.x = resetPos;
        transform.position = pos;
    }
}
