/*
 * Keeps this GameObject alive across scene loads once its Start has run.
 */
using UnityEngine;

[System.Serializable]
public class DontDestroyOnLoad : MonoBehaviour 
{
	public virtual void Start () 
    {
        DontDestroyOnLoad(this.gameObject);
	}
}
