// Stand-in for the AI behaviours package that drives the enemies: a health that GotHit lowers.
using UnityEngine;

namespace AIBehavior
{
	public class AIBehaviors : MonoBehaviour
	{
		public float health = 100;

		public void GotHit(float damage)
		{
			health -= damage;
		}
	}
}
