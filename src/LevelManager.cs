/*
 * Keeps the course ahead of the player by recycling a fixed pool of segment objects: Start lays
 * the first twenty pool entries end to end 50 units apart, and each frame any entry more than 300
 * units behind the player moves to the next slot ahead with a new random variant.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class LevelManager : MonoBehaviour {

	public GameObject[] segments;
	public GameObject[] segmentStack;

	private List<GameObject> currentSegments;
	private int segmentMarker;
	private int lastSegmentId;

	public GameObject backWave;
	public GameObject player;

	private bool forceEmpty = true;

	public virtual void Awake () {
		findComponents();
	}

	// Use this for initialization
	public virtual void Start () {
		setComponents();
		// Needs at least 20 entries in segmentStack; forceEmpty stays true for i 0 to 4, so the
		// five segments nearest the start are empty.
		for (int i = 0; i < 20; i++) {
			if (i > 4) forceEmpty = false;
			addNewSegment(segmentStack[i]);
		}
		forceEmpty = false;
	}

	public virtual void findComponents () {

	}

	public virtual void setComponents () {
		currentSegments = new List<GameObject>();
	}

	// Update is called once per frame
	public virtual void Update () {

		checkBackWave();
		checkForNewSegment();
	}

	public virtual void checkBackWave () {
		float playerDist = player.transform.position.z;
		float checkDist = playerDist - 300;
		for (int i = 0; i < segmentStack.Length; i++) {
			GameObject go = segmentStack[i];
			float pos = go.transform.position.z;
			if (pos < checkDist) {
				addNewSegment(go);
			}
		}
	}

	public virtual void checkForNewSegment () {
	}

	public virtual void addNewSegment (GameObject segmentToUpdate) {
		GameObject go = segmentToUpdate;
			go.GetComponent<MasterSegment>().chooseRandomSegment(forceEmpty);
		Vector3 currX = go.transform.position;
		currX.x = 0;
		go.transform.position = currX;
		Vector3 curr = go.transform.position;
		curr.y = 0;
		go.transform.position = curr;
		Vector3 currZ = go.transform.position;
		// lastSegmentId counts placements, so after the twenty starting ones the next recycled
		// segment lands at z = 20 * 50 = 1000.
		currZ.z = lastSegmentId * 50;
		go.transform.position = currZ;
		segmentMarker ++;
		segmentMarker %= segmentStack.Length;
		lastSegmentId++;
	}

	public virtual void clearPath () {
		float playerDist = player.transform.position.z;
		float checkDist = playerDist + 150;
		for (int i = 0; i < segmentStack.Length; i++) {
			GameObject go = segmentStack[i];
			float pos = go.transform.position.z;
			if (pos < checkDist) {
				// Empties every segment starting less than 150 units ahead, including those
				// already behind the player.
				go.GetComponent<MasterSegment>().chooseRandomSegment(true);
			}
		}
	}
}
