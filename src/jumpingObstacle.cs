/*
 * Cycles an obstacle between a rest state and a jump state. setWait shows the closed child at y
 * restPos for waitTime seconds, then starts doJump, which shows the open child at y jumpPos for
 * jumpTime seconds. jumpOver then starts setWait again. With the defaults, the loop spends 2 s at
 * y -10, then 0.5 s at y 0.25.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class jumpingObstacle : MonoBehaviour {
	public float waitTime;
	public float jumpTime;
	public float restPos;
	public float jumpPos;
	public GameObject restObj;
	public GameObject jumpObj;
	
	public jumpingObstacle() {
		waitTime = 2;
		jumpTime = 0.5f;
		restPos = -10;
		jumpPos = 0.25f;
	}
	
	public virtual void Awake() {
		findComponents();
	}
	
	public virtual void Start() {
		setComponents();
		StartCoroutine_Auto(setWait());
	}
	
	public virtual void Update() {
	}
	
	public virtual void setComponents() {
		setRest();
	}
	
	public virtual void findComponents() {
		// Children named closed and open must exist, or Awake fails before Start can begin the
		// loop.
		restObj = transform.FindChild("closed").gameObject;
		jumpObj = transform.FindChild("open").gameObject;
	}
	
	public virtual void setRest() {
		restObj.SetActive(true);
		jumpObj.SetActive(false);
	}
	
	public virtual void setJump() {
		restObj.SetActive(false);
		jumpObj.SetActive(true);
	}
	
	public virtual IEnumerator setWait() {
		setRest();
		transform.position = new Vector3(transform.position.x, restPos, transform.position.z);
		yield return new WaitForSeconds(waitTime);
		StartCoroutine_Auto(doJump());
	}
	
	public virtual IEnumerator doJump() {
		transform.position = new Vector3(transform.position.x, jumpPos, transform.position.z);
		setJump();
		yield return new WaitForSeconds(jumpTime);
		jumpOver();
	}
	
	public virtual void jumpOver() {
		StartCoroutine_Auto(setWait());
	}
}
