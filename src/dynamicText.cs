/*
 * Fills the attached UI Text with the Localizer's string for textId, and rewrites it at Start and
 * on every enable.
 */
using UnityEngine;

public class dynamicText : MonoBehaviour {

	public string textId;
	Localizer localizer;

	void Awake () {

		findComponents ();

	}
	void Start () {

		setComponents ();
		
	}
	
	void findComponents () {

		localizer = GameObject.Find("Localizer").GetComponent<Localizer>();

	}
	void setComponents () {

		setText ();

	}
	void setText () {

		UnityEngine.UI.Text thisText = GetComponent<UnityEngine.UI.Text>();
		thisText.text = localizer.getText (textId);

	}
	public void refreshText() {

		setText ();

	}

	void Update () {
		
	}
	/// <summary>
	/// Unity runs OnEnable after Awake, so localizer is already set here.
	/// </summary>
	void OnEnable () {
		
		refreshText ();

	}
}
