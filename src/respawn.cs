using UnityEngine;

//Put script on each pit empty, then drag spade into field and the spawn point empty

[System.Serializable]
public class respawn : MonoBehaviour {

	public Transform SpawnPoint;
	public GameObject player;
	
	/// <summary>
	/// Only the Player tag counts. The object moved is the assigned player, not col, so player must
	/// be set to that object.
	/// </summary>
	public void OnTriggerEnter(Collider col)
	{
		//Checks to see if spade's position is in one of the pit trigger areas, and will spawn him at his last checkpoint if he is
		if(col.tag == "Player")
			player.transform.position = SpawnPoint.position;
	}

    public void Main()
	{
	}
}
