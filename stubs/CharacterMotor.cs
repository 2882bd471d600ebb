// Stand-in for CharacterMotor, the Unity standard asset that drives a first person controller: only
// the fields that spadeScript sets and reads.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public bool grounded;
	public CharacterMotorMovement movement = new CharacterMotorMovement();
}

public class CharacterMotorMovement
{
	public float maxForwardSpeed;
}
