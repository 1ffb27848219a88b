using UnityEngine;

//Make sure there is a rigidbody component
[RequireComponent(typeof(Rigidbody))]

public class PhysicsCharacter : MonoBehaviour {
	//Max movement speed
	public float speed = 8.0f;
	//Upward speed to apply when jumping
	public float jumpSpeed = 12.0f;
	
	private float x, y = 0.0f;
	
	private bool grounded;

	void Start () {
		//If the rigidbody component is not attached, attach one
		if (!rigidbody)
			gameObject.AddComponent<Rigidbody>();
		
		//Prevents the physics engine from rotating this object
		rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		//Disables gravity so we can write our own gravity physics
		rigidbody.useGravity = false;
		
		Vector3 angles = Camera.main.transform.eulerAngles;
		
		x = angles.y;
		// Euler angles come back in 0 to 360, so LateUpdate wraps them before clamping, for
		// example 350 becomes -10.
		y = angles.x;
	}

	void Update () {
		Vector3 direction = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
		
		// Input turns into world space here, so walking follows the camera's facing.
		direction = transform.TransformDirection(direction);
		
		//Normalize our direction so we can multiply our speed evenly in any direction
		if (direction.magnitude > 1) {
			direction.Normalize();
		}
		
		//gravity is three times the physics setting
		float gravity = Physics.gravity.y * 3.0f;
		
		Vector3 currentVelocity = rigidbody.velocity;
		
		//Do a capsule cast to check for ground
		Vector3 start = transform.position + Vector3.down * 0.5f;
		float radius = 0.45f;
		
		grounded = false;
		
		RaycastHit hit;
		
		// Only surfaces whose normal is within 60 degrees of straight up count as ground.
		if (Physics.CapsuleCast(start, start, radius, Vector3.down, out hit, 0.1f) &&
		Vector3.Dot(hit.normal, Vector3.up) > 0.5f) {
			grounded = true;
		}
		
		//grounded movement
		if (grounded) {
			currentVelocity = direction * speed;
			
			// A small downward speed keeps the body pressed onto the ground between checks.
			currentVelocity.y = gravity * Time.deltaTime;
			
			//jump
			if (Input.GetButtonDown("Jump")) {
				currentVelocity.y = jumpSpeed;
				grounded = false;
			}
		} else {
			//mid-air movement
			currentVelocity.x = Mathf.Clamp(
				currentVelocity.x + direction.x * 0.01f * speed,
			    -speed, speed);
			// Falling speed is capped at one second of tripled gravity (about -29.4 with default
			// settings), and rising speed is capped at jumpSpeed.
			currentVelocity.y = Mathf.Clamp(
				currentVelocity.y + gravity * Time.deltaTime,
				gravity, jumpSpeed);
			currentVelocity.z = Mathf.Clamp(
				currentVelocity.z + direction.z * 0.01f * speed,
				-speed, speed);
		}

		//rotation
		transform.rotation = Camera.main.transform.rotation;
		
		Vector3 finalRotation = transform.eulerAngles;
		// Pitch is zeroed so looking up or down never tilts the body or its movement.
		finalRotation.x = 0;
		transform.eulerAngles = finalRotation;
		
		rigidbody.velocity = currentVelocity;
	}
	
	void LateUpdate () {
		x += Input.GetAxis("Mouse X") * 5.0f;
		y -= Input.GetAxis("Mouse Y") * 5.0f;
		
		if (y > 180.0f) {
			y -= 360.0f;
		}
		
		if (y < -180.0f) {
			y += 360.0f;
		}
		
		y = Mathf.Clamp(y, -60.0f, 60.0f);
		
		Camera.main.transform.rotation = Quaternion.Euler(y, x, 0.0f);
		// Keeps the camera 3 units behind the character along its view direction.
		Camera.main.transform.position = Camera.main.transform.rotation * new Vector3(0.0f, 0.0f, -3.0f) + transform.position;
	}
}
