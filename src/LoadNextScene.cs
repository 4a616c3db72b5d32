using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadNextScene : MonoBehaviour {

	public float delay;
	public string sceneName;

	
	// Use this for initialization
	public virtual void Start () {
		StartCoroutine(setSceneLoad());
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	public virtual IEnumerator setSceneLoad () {
		// The delay is in scaled time, so it stalls while Time.timeScale is 0.
		yield return new WaitForSeconds(delay);
		Application.LoadLevel(sceneName);
	}
}
