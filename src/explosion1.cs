/*
 * On its first collision, damages a Player-tagged object through its health component, spawns
 * explosionPrefab at the first contact point aligned to that surface's normal, then destroys
 * itself.
 */
using UnityEngine;

public class explosion1 : MonoBehaviour {
    public Transform explosionPrefab;
    public int damageAmountToPass = 10;
    
    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
            collision.gameObject.GetComponent<health>().ApplyDamage(damageAmountToPass);
        
        ContactPoint contact = collision.contacts[0];
        Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
        Vector3 position = contact.point;
        Instantiate(explosionPrefab, position, rotation);
        Destroy(gameObject);
    }
}
