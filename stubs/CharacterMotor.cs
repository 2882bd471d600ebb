// Stand-in for CharacterMotor, the Unity standard asset that drives a first person controller: only
// the members that spadeScript sets and reads. It is grounded when its CharacterController is.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public bool grounded { get { return GetComponent<CharacterController>().isGrounded; } }
	public CharacterMotorMovement movement = new CharacterMotorMovement();
}

public class CharacterMotorMovement
{
	public float maxForwardSpeed;
}
