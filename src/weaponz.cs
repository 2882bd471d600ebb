/*
 * Switches weapons with keys 1 and 2 and fires the active one on Fire2, using a 15-unit ray cast
 * each frame from the camera for decals and enemy hits.
 */
using System;
using UnityEngine;

[Serializable]
public class weaponz : MonoBehaviour
{
	public Rigidbody projectiles;
	public GameObject projectileGun;
	public float projectileSpeed;
	public GameObject mainCamera;
	public GameObject bulletHoleDecal;
	private string activeWeapon;

	public void Start()
	{
		activeWeapon = "ProjectileGun";
	}

	public void Update()
	{
		if(Input.GetKeyDown(KeyCode.Alpha1))
		{
			activeWeapon = "ProjectileGun";
			Debug.Log("Projectile Gun Hurray");
		}

		if(Input.GetKeyDown(KeyCode.Alpha2))
		{
			activeWeapon = "BulletGun";
			Debug.Log("Bullet Gun Baby");
		}

		RaycastHit hit;
		Vector3 fwd = mainCamera.transform.TransformDirection(Vector3.forward);
		// The return value is ignored; on a miss hit.collider is null, which the later checks test
		// for.
		Physics.Raycast(mainCamera.transform.position, fwd, out hit, 15);
		Debug.DrawLine(mainCamera.transform.position, hit.point, Color.red);

		if(Input.GetButtonDown("Fire2"))
		{
			if(activeWeapon == "ProjectileGun")
			{
				Debug.Log("You are firing projectile gun");
				Rigidbody clone = (Rigidbody)Instantiate(projectiles, projectileGun.transform.position, projectileGun.transform.rotation);
				// Scaling local forward by projectileSpeed and then converting it to world space
				// sends the clone along the gun's facing.
				clone.velocity = clone.transform.TransformDirection(Vector3.forward * projectileSpeed);
			}

			if(activeWeapon == "BulletGun")
			{
				Debug.Log("You are firing bullet gun");
				Quaternion hitRotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
				if(hit.collider != null)
					Instantiate(bulletHoleDecal, hit.point, hitRotation);
			}

			// This runs for either weapon, so the projectile gun also applies 10 damage along the
			// ray.
			if(hit.collider != null && hit.collider.gameObject.tag == "Enemy")
				hit.collider.gameObject.GetComponent<AIBehavior.AIBehaviors>().GotHit(10);
		}
	}

	public void Main()
	{
	}
}
