using UnityEngine;

// The player's countdown clock. Counting down in Update lets it stand still while disabled.
public class Timer : MonoBehaviour {
	public float timeLeft = 120;
	GameObject timeGUI;

	void Awake () {
		timeGUI = GameObject.Find("TimeText");
	}
	void Start () {
		GameObject.Find ("timeOver").guiTexture.enabled = false;
	}
	void Update () {
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0) {
			timeLeft = 0;
			GameObject.Find ("timeOver").guiTexture.enabled = true;
		}
		timeGUI.guiText.text = ((int)timeLeft).ToString ();
	}
	// Called by timerMoney when the player picks up time.
	public void ApplyTime () {
		timeLeft += 10;
	}
}
