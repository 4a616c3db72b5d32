/*
 * Rotates its object about its local z axis by speed degrees every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class SpinCoin : MonoBehaviour {
	public float speed;
	
	public SpinCoin() {
		speed = 1;
	}
	
	public virtual void Start() {
	}
	
	public virtual void Update() {
		transform.Rotate(Vector3.forward * speed);
	}
}
