/*
 * A component whose Unity message methods are all empty.
 */
using UnityEngine;
[System.Serializable]
public class SaveData : MonoBehaviour
{
    public SaveData()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
