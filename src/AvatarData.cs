/*
 * Holds an Inspector-assigned hit sound clip; its Start and Update do nothing.
 */
using UnityEngine;


[System.Serializable]
public class AvatarData : MonoBehaviour 
{
    public AudioClip hitSnd;

	public virtual void Start () {}
	public virtual void Update () {}
}
