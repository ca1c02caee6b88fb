/*
 * Moves a CharacterController in the XY plane with input-driven horizontal speed, a jump and
 * scaled gravity.
 */
using UnityEngine;

[RequireComponent(typeof (CharacterController))]
public class PlayerController : MonoBehaviour {
 
	private float yVelocity;
	private CharacterController CC;
 
	public float speed = 10;
	public float jumpPower = 6;
	public float gravityMultiplier = 2;
 
	// Use this for initialization
	void Start () {
		CC = GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {
 
		//Gravity
		yVelocity += Physics.gravity.y * gravityMultiplier * Time.deltaTime;
 
		//Jump
		if(CC.isGrounded)
		{
			// Touching ground cancels accumulated fall speed; a held Jump button then sets the
			// upward speed.
			yVelocity = 0;
			if (Input.GetButton("Jump"))
			{
				yVelocity = jumpPower;
			}
 
		}
 
		// Movement
		Vector3 velocity = new Vector3(Input.GetAxis("Horizontal") * speed, yVelocity,0);
		// The z component is always 0; with gravityMultiplier 2, fall speed grows by about 19.6
		// units per second each second.
		CC.Move(velocity * Time.deltaTime);
 
	}
   
}
