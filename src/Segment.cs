/*
 * On Start, sends wakeUp to every component on this object and its children; DontRequireReceiver
 * lets objects without it pass silently.
 */
using UnityEngine;
[System.Serializable]
public class Segment : MonoBehaviour

{

    public Segment()
    {
    }

    public virtual void Start() => this.setComponents();

    public virtual void setComponents() => this.gameObject.BroadcastMessage("wakeUp", SendMessageOptions.DontRequireReceiver);

    public virtual void setTimeToWakeUp()
    {
    }

    public virtual void Main()
    {
    }
}
