using UnityEngine;

/// <summary>
/// Shows a short message as a GUI label; on the object tagged Feedback.
/// </summary>
public class FeedbackDisplay : MonoBehaviour {

	private string message = string.Empty;
	private float timeLeft = 0;
	private GUIStyle messageStyle = new GUIStyle();

	// Use this for initialization
	void Start () {
		messageStyle.alignment = TextAnchor.MiddleCenter;
		messageStyle.fontSize = (int) (Screen.width * 0.05f);
	}

	// Update is called once per frame
	void Update () {
		timeLeft -= Time.deltaTime;
	}

	/// <summary>
	/// A new message replaces the one on screen and stays for the given seconds.
	/// </summary>
	public void showMessage(string text, float seconds) {
		message = text;
		timeLeft = seconds;
	}

	void OnGUI () {
		if (timeLeft > 0) {
			GUI.Label(new Rect(0, Screen.height * 0.7f, Screen.width, Screen.height * 0.1f), message, messageStyle);
		}
	}
}
