/*
 * One second after Start, sends StartRecord to the components on this same object; SendMessage
 * logs an error if none has it.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class RecordTrigger : MonoBehaviour
{

    public RecordTrigger()
    {
    }

    public virtual void Start() => StartCoroutine(this.setTrigger());

    public virtual void Update()
    {
    }

    public virtual IEnumerator setTrigger()
    {
        yield return new WaitForSeconds(1);
        this.gameObject.SendMessage("StartRecord");
    }

    public virtual void Main()
    {
    }
}
