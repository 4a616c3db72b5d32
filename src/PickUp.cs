/*
 * A spinning collectible: each one may deactivate itself at Start; the rest rotate about z by
 * spinSpeed degrees per frame until collect plays the coin sound and flags them for destruction on
 * the next Update.
 */
using UnityEngine;

[System.Serializable]
public class PickUp : MonoBehaviour {

	private bool collected;

	public Renderer rend;

	public bool spin = true;
	public float spinSpeed = 1;

	private SoundManager soundManager;

	public virtual void Awake () {
		findComponents();
	}

	// Use this for initialization
	public virtual void Start () {
		setComponents();
	}

	public virtual void findComponents () {
		rend = GetComponent<Renderer>();
		soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
	}

	public virtual void setComponents () {
		randomizeMe();
	}

	public virtual void randomizeMe () {
		int randNum = Random.Range(0, 2);
		// Range(0, 2) yields 0 or 1, so each pickup has a 50% chance of staying.
		if (randNum == 0) gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (collected) Destroy(gameObject);
		else if (spin) transform.Rotate(new Vector3(0, 0, spinSpeed));
	}

	public virtual void collect () {
		collected = true;
		soundManager.playCoin();
	}
}
