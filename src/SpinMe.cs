/*
 * Rotates its object about its local y axis by speed degrees every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class SpinMe : MonoBehaviour {
	public float speed;
	
	public SpinMe() {
		speed = 1;
	}
	
	public virtual void Start() {
	}
	
	public virtual void Update() {
		transform.Rotate(Vector3.up * speed);
	}
}
