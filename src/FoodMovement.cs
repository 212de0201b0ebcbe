/*
 * Pushes this food downward and spins it about the z axis once at start, applying downForce times
 * speedFactor both as a velocity change and as a one-step force.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(SphereCollider))]
public class FoodMovement : MonoBehaviour {

	public Vector3 downForce;
	public Vector2 rangeTorque;
	public int foodID;
	public float points;
	public float speedFactor = 0.015f;
	
	void Start () 
	{
		this.rigidbody.velocity += downForce * speedFactor;
		this.rigidbody.AddForce(downForce * speedFactor);
		this.rigidbody.AddTorque(Vector3.forward * Random.Range(rangeTorque.x , rangeTorque.y) , ForceMode.Acceleration);
	}

}
