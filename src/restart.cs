/*
 * Reloads the gameLevelStart scene when the left mouse button is pressed, checked once per frame
 * in Update.
 */
using UnityEngine;

[System.Serializable]
public class restart : MonoBehaviour {

	public restart()
	{
		
	}
	// Update is called once per frame
	public virtual void Update () {
		if(Input.GetMouseButtonDown(0))
			Application.LoadLevel("gameLevelStart");
	}

    public void Main()
	{
		
		if(Input.GetKey("joystick button 0"))
			Application.LoadLevel("gameLevelStart");
	}
}
