/*
 * On Start, launches one iTween move that raises its object by 100 units on y over 4.5 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class TransitionDolphin : MonoBehaviour {
	
	public TransitionDolphin() {
	}
	
	public virtual void Start() {
		doTransition();
	}
	
	public virtual void Update() {
	}
	
	public virtual void doTransition() {
		iTween.MoveBy(gameObject, iTween.Hash("y", 100f, "time", 4.5f));
	}
}
