/*
 * Drives a third-person character. Each frame, Update reads the Horizontal, Vertical and Fire1
 * axes and the joystick buttons. From them it cross-fades clips on the SpadeCharacter object,
 * toggles the walk and run sound sources, and sets the run flag and ground speed. It also resizes
 * the CharacterController for crouching and limits the CharacterMotor's forward speed. FixedUpdate
 * then uses that speed and the idling flag to move the controller with jump and gravity, and to
 * turn it with the mouse. Awake must find the named scene objects before Start sets animation
 * layers and caches the controller and motor, since Update uses all of them.
 */
using UnityEngine;

public class spadeScript : MonoBehaviour {
    GameObject spadeCharacter;
    /// <summary>
    /// Ground speed used by FixedUpdate; Update sets it to 6 while joystick button 4 is held and
    /// back to 1.5 otherwise.
    /// </summary>
    float speed = 1.5f;
    public float jumpSpeed = 8f;
    public AudioClip walkingOnWood;
    public AudioClip runningOnWood;
    public GameObject runSound;
    public GameObject walkSound;
    public int gravity = 20;
    public object fred;
    
    /// <summary>
    /// Kept across physics steps, so while airborne the last ground velocity carries on and gravity
    /// keeps adding up in y.
    /// </summary>
    private Vector3 moveDirection = Vector3.zero;
    /// <summary>
    /// True when both movement axes are within 0.2; FixedUpdate skips mouse turning while it is
    /// set.
    /// </summary>
    public bool idling;
    public bool isRunning;
    /// <summary>
    /// These three limit the CharacterMotor's forward speed: walk by default, run when grounded
    /// with button 4, crouch with button 5 taking precedence over both.
    /// </summary>
    public float walkSpeed = 1;
    public float crchSpeed = 3;
    public float runSpeed = 10;
    
    

    public CharacterController ch;
    CharacterMotor chMotor;
	Transform tr;
    /// <summary>
    /// Controller center for the current frame; set only while crouching and zeroed again after
    /// being applied.
    /// </summary>
    Vector3 centerLocation;
    float startingHeight;

    // Use this for initialization
    void Awake()
    {
        spadeCharacter = GameObject.Find("SpadeCharacter");
        walkSound = GameObject.Find("walkSource");
        runSound = GameObject.Find("runSource");
    }
    void Start () {
			//set the character layers
        spadeCharacter.animation["Run"].layer = 0;
        spadeCharacter.animation["IdleSpade"].layer = 0;
        // JumpSpade sits on a higher layer than every locomotion clip, so it plays over them
        // rather than being faded out by them.
        spadeCharacter.animation["JumpSpade"].layer = 1;
        spadeCharacter.animation["Crouch"].layer = 0;
        spadeCharacter.animation["Walk"].layer = 0;
        spadeCharacter.animation["CrouchIdle"].layer = 0;
        spadeCharacter.animation["strafeWalkLeft"].layer = 0;
        spadeCharacter.animation["strafeWalkRight"].layer = 0;
        spadeCharacter.animation["walkBackward"].layer = 0;
        spadeCharacter.animation["runBackward"].layer = 0;
        spadeCharacter.animation["strafeRunLeft"].layer = 0;
        spadeCharacter.animation["strafeRunRight"].layer = 0;
		chMotor = GetComponent<CharacterMotor> ();
		tr = transform;
        //step 1 of crouch control get character controller
        ch = GetComponent<CharacterController>();
        startingHeight = ch.height;

    }

    // Update is called once per frame
    void Update () {
        
        // Pressed Left Button
        if (Input.GetAxis("Horizontal") < 0)
        {
             spadeCharacter.animation.CrossFade("strafeWalkLeft", 0.2f);
             walkSound.audio.enabled = true;
        
        }
        
        // // Pressed Right Button
        if (Input.GetAxis("Horizontal") > 0)
        {
              spadeCharacter.animation.CrossFade("strafeWalkRight", 0.2f);
              walkSound.audio.enabled = true;
              
          
         }
        // Pressed Down Button
        if (Input.GetAxis("Vertical") < 0)
        {
            spadeCharacter.animation.CrossFade("walkBackward", 0.2f);
            walkSound.audio.enabled = true;
            

        }
         // These checks repeat the ones above with run variants; the last CrossFade made in a
         // frame decides the clip, so these choices replace the earlier ones.
         if (Input.GetAxis("Horizontal") < 0)
         {
             if (isRunning)
             {
                 spadeCharacter.animation.CrossFade("strafeRunLeft", 0.2f);
                 runSound.audio.enabled = true;
                 
             }
             else
             {
                 spadeCharacter.animation.CrossFade("strafeWalkLeft", 0.2f);
                 walkSound.audio.enabled = true;
             }
         }
        if (Input.GetAxis("Horizontal") > 0)
        {
            if (isRunning)
            {
                spadeCharacter.animation.CrossFade("strafeRunRight", 0.2f);
                runSound.audio.enabled = true;
              
            }
            else
            {
             spadeCharacter.animation.CrossFade("strafeWalkRight", 0.2f);
              walkSound.audio.enabled = true;
            }
        }
          // Any vertical input picks Run or Walk, and the backward check right after replaces it:
          // Vertical = -1 while not running ends on walkBackward.
          if (Input.GetAxis("Vertical") != 0)
          {
              if (isRunning)
              {
                  spadeCharacter.animation.CrossFade("Run", 0.2f);
                  runSound.audio.enabled = true;
               
              }
                   else
                   {
                         spadeCharacter.animation.CrossFade("Walk", 0.2f);
                         walkSound.audio.enabled = true;
                   }
          }
           if (Input.GetAxis("Vertical") < 0)
           {
               if (isRunning)
               {
                   spadeCharacter.animation.CrossFade("runBackward", 0.2f);
                   runSound.audio.enabled = true;
                   
               }
               else
               {
                spadeCharacter.animation.CrossFade("walkBackward", 0.2f);
                walkSound.audio.enabled = true;
               }
           }
        // Placed after the movement clips so crouching replaces them for this frame.
        if(Input.GetAxis("Fire1")!=0)
              spadeCharacter.animation.CrossFade("Crouch", 0.2f);
           
           //Pressed no attached movement buttons
            if(Mathf.Abs(Input.GetAxis("Horizontal")) <= 0.2f &&
               Mathf.Abs(Input.GetAxis("Vertical")) <= 0.2f)
            {
                // A dead zone of 0.2 on both axes counts as no input: sounds stop and idle
                // replaces any clip chosen above, even for a small input like 0.1.
                idling = true;
                walkSound.audio.enabled = false;
                runSound.audio.enabled = false;
                spadeCharacter.animation.CrossFade("IdleSpade", 0.2f);
                
                
                // Crouching while idle switches to the crouch-idle clip instead.
                if(Input.GetAxis("Fire1")!=0)
                    spadeCharacter.animation.CrossFade("CrouchIdle", 0.2f);

            }
            else
                idling = false;
                // Only the idling assignment belongs to the else above, so this run check happens
                // every frame, idle or not.
                if (Input.GetKey("joystick button 4"))
                {
				isRunning = true;
						// These values drive FixedUpdate's movement and are separate from runSpeed
						// and walkSpeed, which go to the motor.
						speed = 6;
                        runSound.audio.enabled = true;

					} else
				{
						isRunning = false;
						speed = 1.5f;

				}
				
		{
			
			// crouch check step 2 of crouch control
			
		
			float crouchCharacterHeight = 2;
					
					// added for the CharacterMotor run control
					float mSpeedModifier = walkSpeed;
					// Motor run speed needs the character to be grounded as well as button 4,
					// while isRunning above needs only the button.
					if(chMotor.grounded && Input.GetKey("joystick button 4"))
				mSpeedModifier = runSpeed;
				
				// Crouching halves the height and lowers the center by 0.5, so the capsule bottom
				// stays put: standing spans -1 to 1, crouched spans -1 to 0.
				if (Input.GetKey ("joystick button 5")) {
						crouchCharacterHeight = 1;
						centerLocation = new Vector3 (0, -.5f, 0);
			mSpeedModifier = crchSpeed;
		}

		//Character Controller sensitivity 
		chMotor.movement.maxForwardSpeed = mSpeedModifier;
				//feed crouch character height and center into character controller
			//step 3 of crouch control
						
		ch.height = crouchCharacterHeight;
		ch.center = centerLocation;
		// Reset so the next frame stands again unless button 5 is still held.
		centerLocation = new Vector3(0,0,0);
		

	
       
		}
    
      }
    void FixedUpdate()
    {
        {
            CharacterController controller = GetComponent<CharacterController>();
            // Velocity is rebuilt only while grounded, so input cannot steer in mid-air.
            if (controller.isGrounded)
            {
                moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
                moveDirection = transform.TransformDirection(moveDirection);
                // Full forward input while running gives a local (0,0,6) turned into world space,
                // 6 units per second before the step-time scaling below.
                moveDirection *= this.speed;
                if (Input.GetButton("Jump"))
                {
                    moveDirection.y = jumpSpeed;
                    spadeCharacter.animation.CrossFade("JumpSpade", 0.2f);

					}
				}
				if (!idling) {	
			// Yaw is mouse X times 200 times the step time.
			float rotation = Input.GetAxis("Mouse X") * 200 * Time.deltaTime;
                controller.transform.Rotate(0, rotation, 0);
			} 
			// Gravity accumulates while airborne: jumpSpeed 8 with gravity 20 reaches zero
			// vertical speed after 0.4 seconds.
			moveDirection.y -= gravity * Time.deltaTime;
            // Move takes a displacement, so the velocity is scaled by the step time here.
            controller.Move(moveDirection * Time.deltaTime);
        }
        
    }
}
