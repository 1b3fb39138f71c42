/*
 * Drives the car with a CharacterController on each physics step. CarMovementControls reads the
 * button flags held by guiScript, the Horizontal axis and, in tilt mode, the accelerometer, turns
 * them into a signed speed along the car's forward axis, rotates the car, and adds gravity before
 * moving. Other scripts read and zero speed through PlayerScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour {

public float gravity = 20F;

/// <summary>
/// Signed: positive moves forward, negative moves backward; ScoringScript shows its absolute value
/// times ten.
/// </summary>
public float speed;
/// <summary>
/// Yaw in degrees applied early in the next grounded step; it is computed at the end of the current
/// one.
/// </summary>
public float turnDirection;
public float maxSpeed;
public float minSpeed;
public float reverseSpeed;
public float rotationSpeed;
public float rotationSpeedAbove10;
public float rotationSpeedAbove20;
public float rotationSpeedAbove40;
public float rotationSpeedAbove60;
public float rotationSpeedAbove80;

public float positiveAcc;
public float brakeAcc;
public float friction;
public float fastBrake;

public Text ViolationMessage;

/// <summary>
/// Kept between steps: while the car is airborne its last horizontal motion is reused and y keeps
/// dropping by gravity each step.
/// </summary>
Vector3 moveDirection = Vector3.zero;

static Player playerScript;
public static Player PlayerScript
	{
		get{
	        return playerScript;
		   }
	}

public float speedMobile = 10f;
void Awake()
	{
	playerScript = this;
	}

	void Start () 
	{

	}


	
	void Update () 
	{

	}

	void FixedUpdate()
	{
		CarMovementControls ();

	}

	/// <summary>
	/// Touching an object tagged Wall1 stops the car at once.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit Hit) 
		{
		if(Hit.gameObject.tag == "Wall1")
			{
			speed *= 0;
			}
		}

	
	public void CarMovementControls()
	    { 
		CharacterController controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		    {
	  
		    // Accelerating: rotation speed is picked from the thresholds below in rising order, so
		    // the last one passed wins; at speed 5 it is rotationSpeedAbove40, and at 1 or less
		    // the previous value is kept.
		    if(guiScript.GameMangInstance.paddleForward && guiScript.GameMangInstance.keyPressedSpeed )
		        {
		        //Setting rotation speed according to the speed of the car
				if(speed > 1f)
					{
					rotationSpeed = rotationSpeedAbove10;	
					}
				if(speed > 2f)
					{
					rotationSpeed = rotationSpeedAbove20;	
					}
				if(speed > 4f)
				    {
					rotationSpeed = rotationSpeedAbove40;	
					}
				if(speed > 6f)
				    {
					rotationSpeed = rotationSpeedAbove60;	
					}
				if(speed > 8f)
				    {
					rotationSpeed = rotationSpeedAbove80;	
					}
				// Speed grows by positiveAcc per second and is clamped at maxSpeed.
				if(speed < maxSpeed)
					{
					speed += positiveAcc * Time.deltaTime;
					}
				if(speed >= maxSpeed)
					{		
					speed = maxSpeed;
					}
				
				if(guiScript.GameMangInstance.keyPressedRight)
				    {
                        transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime);
                        
				        }
                if(guiScript.GameMangInstance.keyPressedLeft)
                    {
                    transform.Rotate(Vector3.down * rotationSpeed * Time.deltaTime);

                    }
                transform.Rotate(0,turnDirection, 0);
				}
			else if(!guiScript.GameMangInstance.paddleForward && guiScript.GameMangInstance.keyPressedSpeed )
			    {
				// Pressing the speed key without forward first brakes a positive speed, then, in
				// the same step once it reaches zero or below, drives backward until clamped at
				// minSpeed.
				if(speed > 0)
					{
					speed -= brakeAcc * Time.deltaTime;
					}
				if(speed <= 0)
					{
					speed -= reverseSpeed * Time.deltaTime;
					if(speed < minSpeed)
					    {
						speed = minSpeed;
						}
					}
				
				// Steering directions here are swapped compared with the forward branch.
				if(guiScript.GameMangInstance.keyPressedRight)
				    {
                    transform.Rotate(Vector3.down * rotationSpeed * Time.deltaTime);

				    }
                if( guiScript.GameMangInstance.keyPressedLeft)
				    {
                    transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime);

				    }

                if(Input.GetAxis("Horizontal") > 0)
				    {
				    transform.Rotate(Vector3.down * rotationSpeed * Time.deltaTime);
				    }
			    else if(Input.GetAxis("Horizontal") < 0)
				    {
					transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime);
				    }
			    }
			else
			    {
				// With no speed key, friction pulls speed toward zero from either side.
				if(speed > 0)
				    {  
				    speed -= friction * Time.deltaTime;
                    
                    transform.Rotate( 0, turnDirection, 0);
					
                    if (guiScript.GameMangInstance.keyPressedRight)
					    {
                        transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime);
					    }
				    if (guiScript.GameMangInstance.keyPressedLeft)
					    {
                        transform.Rotate(Vector3.down * rotationSpeed * Time.deltaTime);
					    }
				    }
				if(speed < 0)
				    {  
					speed += friction * Time.deltaTime;
					if(guiScript.GameMangInstance.keyPressedRight)
						{
						transform.Rotate(Vector3.down * rotationSpeed * Time.deltaTime);
						}
					if(guiScript.GameMangInstance.keyPressedLeft)
						{
						transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime);
						}
					
					if(Input.GetAxis("Horizontal") > 0)
						{
						transform.Rotate(Vector3.down * rotationSpeed * Time.deltaTime);
						}
					else if(Input.GetAxis("Horizontal") < 0)
						{
						transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime);
						}
				    }

				// A speed that ends above 0 and below 1 snaps to 0, so coasting comes to a stop.
				if(speed > 0 && speed < 1)
					{
					transform.Rotate(0, 0, 0);
					speed = 0;
					}  
				
			    }  
			// The brake acts on top of whichever branch ran above; forward speed that falls under
			// 1 is set to 0.
			if(guiScript.GameMangInstance.keyPressedBrake)
			    {
				if(speed > 0)
				    { 
					speed -= fastBrake * Time.deltaTime;
					if(speed < 1)
					    {
					    speed *= 0;
				        }
				    }
				if(speed < 0)
				    {  
					speed += fastBrake * Time.deltaTime;
				    }
			    }
			
			// Local forward motion at the current speed is turned into world space by the car's
			// rotation.
			moveDirection = new Vector3(0,0, speed);
			moveDirection = transform.TransformDirection(moveDirection);
			
			turnDirection = Input.GetAxis("Horizontal") * Time.deltaTime * rotationSpeed;
            
			// Tilt mode replaces the stick-based turn with the accelerometer x value at double
			// rate, and while reversing also rotates the car directly by the opposite tilt.
			if(guiScript.GameMangInstance.RotationControl == 2)
	             {
				 turnDirection = Input.acceleration.x * Time.deltaTime * 2 * rotationSpeed;
				if(speed < 0)
					{
					Vector3 reverseTurn = Vector3.zero;
					reverseTurn.y = -Input.acceleration.x;
					transform.Rotate (reverseTurn * rotationSpeed * 2 * Time.deltaTime);
					}
	             }
		    }
		// Apply gravity
		moveDirection.y -= gravity * Time.deltaTime;
		// Inside FixedUpdate, Time.deltaTime gives the fixed step, so speed is in units per
		// second.
		controller.Move(moveDirection * Time.deltaTime);
		}
	}
