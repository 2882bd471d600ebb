using UnityEngine;

// Which screen the game is on; menuScript sets it.
public class GameState : MonoBehaviour {
	public string gameState;
}
