using UnityEngine;

public class health : MonoBehaviour {
    GameObject healthGUI;
    public int currentHealth;
    public GameObject defeatGUI;
    public GameObject gameHudGUI;
    public GameObject timerGUI;
    public GUIText TimeText;

    
    
    // Use this for initialization
    void Awake () {
        // Found in Awake so Start and any early ApplyDamage call already have the text object.
        healthGUI = GameObject.Find("healthText");
    }
    void Start () {

        // Health starts at 100 here, overriding any value set in the inspector.
        currentHealth = 100;
        healthGUI.guiText.text = currentHealth.ToString ();

		// Disabling defeatGUI immediately when called
		GameObject.Find ("gameOver").guiTexture.enabled = false;
    }
    public void ApplyDamage(int damageAmount) {

        currentHealth = currentHealth - damageAmount;
        healthGUI.guiText.text = currentHealth.ToString();
        // Runs on every hit at or below zero, so a later hit re-shows the game-over screen again.
        if (currentHealth <= 0)  {
			// Enabled defeatGUI when health reached 0
			GameObject.Find ("gameOver").guiTexture.enabled = true;
			// Disabled gameHudGUI when when health reached 0
			GameObject.Find ("hudGame 1").guiTexture.enabled = false;
			GameObject.Find ("TimeText").guiText.enabled = false;
        }
	}
    void Update () {
        if (currentHealth <= 0)
            GameOver();
    }
    void OnCollisionEnter(Collision col) {
        if (col.gameObject.name == "laser")
            ApplyDamage(100);
    }
    public void ApplyHealth(int healthAmount) {
        currentHealth = currentHealth + healthAmount;
        healthGUI.guiText.text = currentHealth.ToString();
    }
    public void GameOver() {
		// Called from Update in every frame once health is at or below 0.
		if (Input.GetKeyDown ("joystick button 0")) {
			// restart the level
			Application.LoadLevel("gameLevelStart");
				// Output text to console
				Debug.Log("RestartingLevel");
		}
        if (Input.GetKeyDown("joystick button 1")) {
            Application.Quit();
                // Output text to console
                Debug.Log("Game Over");
        }
    }
}
