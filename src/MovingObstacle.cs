/*
 * Once wakeUp has been called, slides along direction at speed * 50 units per second in local
 * space, and wraps to x = -350 or 400 after passing endPos.
 */
using UnityEngine;

[System.Serializable]
public class MovingObstacle : MonoBehaviour {

	public float speed = 1;

	private bool awake;

	private float startPos;
	public float endPos;
	public float resetPos;

	public Vector3 direction;

	public virtual void Awake () {
	}

	// Use this for initialization
	public virtual void Start () {
		setComponents();
	}
	
	public virtual void setComponents () {
		startPos = transform.position.x;
	}

	// Update is called once per frame
	public virtual void Update () {
		if (awake) {
			transform.Translate(direction * speed * 50 * Time.deltaTime);
			// The sign of speed picks the wrap: positive speed above endPos resets x to -350,
			// negative speed below it resets x to 400.
			if (transform.position.x > endPos && speed > 0) {
				Vector3 pos = transform.position;
				pos.x = -350;
				transform.position = pos;
			} else if (transform.position.x < endPos && speed < 0) {
				Vector3 pos = transform.position;
				pos.x = 400;
				transform.position = pos;
			}
		}
	}

	public virtual void wakeUp () {
		awake = true;
	}
}
