/*
 * Shows exactly one of its variant objects, chosen at random or, when forceEmpty is true, index 0;
 * Start makes a forced first choice.
 */
using UnityEngine;

[System.Serializable]
public class MasterSegment : MonoBehaviour {

	public GameObject[] segments;

	// Use this for initialization
	public virtual void Start () {
		setComponents();
	}

	public virtual void setComponents () {
		chooseRandomSegment(true);
	}

	public virtual void chooseRandomSegment (bool forceEmpty) {
		int max = segments.Length;
		int rand = Random.Range(0, max);
		if (forceEmpty) rand = 0;
		for (int i = 0; i < max; i++) {
			if (i == rand) segments[i].SetActive(true);
			else segments[i].SetActive(false);
		}
	}
}
