/*
 * Flips an on/off flag and shows the matching sprite on the Image component of the same
 * GameObject.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]public class StateBtn:MonoBehaviour

{
	public bool isOn  = true;
	public Sprite onSprite ;
	public Sprite offSprite ;
	// Use this for initialization
	public virtual void  Awake (){
	}
	
	public virtual void  Start (){
		// Shows the sprite for the starting isOn value.
		updateImage();
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	}
	
	
	public virtual void  switchState (){
		if(isOn)isOn = false;
		else isOn = true;
	}
	
	public virtual void  updateImage (){
		if(isOn)GetComponent<Image>().sprite = onSprite;
		else GetComponent<Image>().sprite = offSprite;
	}
	
	public virtual void  doSwitch (){
		// Flips the flag before redrawing, so the Image shows the new state.
		switchState();
		updateImage();
	}
	
	public virtual void  Main (){
	}
}
