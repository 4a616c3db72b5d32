/*
 * Each frame adds sin(t)·f to y with t growing 0.1, so height sways over roughly 63 frames.
 */
using System;
using UnityEngine;

[Serializable]
public class bob : MonoBehaviour {
	private float t;
	public float f;
	public float a;
	
	public bob() {
		f = 1;
		a = 1;
	}
	
	public virtual void Start() {
	}
	
	public virtual void Update() {
		float offsetY = Mathf.Sin(t) * f;
		float yy = transform.position.y + offsetY;
		transform.position = new Vector3(transform.position.x, yy, transform.position.z);
		this.t += 0.1f;
	}
}
