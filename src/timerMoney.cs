/*
 * A time pickup: the player's first touch hides it, calls the player's Timer.ApplyTime, fades the
 * "10seconds" GUI in and out, then destroys the pickup two seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class timerMoney : MonoBehaviour 
{
	public bool addingTime = false;
	
	private GameObject timeGUI;
	
	public void Awake()
	{
	    timeGUI = GameObject.Find("10seconds");
	}
	
	
    public IEnumerator OnTriggerEnter(Collider other) 
	{
	    if(other.gameObject.tag == "Player" && addingTime == false)
	    {
			renderer.enabled = false;
			Transform sparkles = transform.Find("Sparkle Rising");
			sparkles.gameObject.SetActive(false);
			// Set before the yields, so further triggers during the two-second fade skip this
			// block.
			addingTime = true;
			other.gameObject.GetComponent<Timer>().ApplyTime();
			iTween.FadeTo(timeGUI, 1, 1);
			
			yield return new WaitForSeconds(1f);
			
			iTween.FadeTo(timeGUI, 0, 1);
			
			yield return new WaitForSeconds(1);
			
			Destroy(gameObject);
	    }
	}

    public void Main()
	{
		
	}
}
