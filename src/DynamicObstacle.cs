/*
 * A projectile that bursts into its particle effect when it hits the Player, outlives lifeTime,
 * strays too far from manager on x, or receives EnterLatrine or StopObstacleManager. Only a Player
 * hit reports to manager, through hitCochi with a color. Every path disables the collider and
 * renderer, removes the rigidbody and destroys the object after the particles' start lifetime.
 */
using UnityEngine;

public class DynamicObstacle : MonoBehaviour {

	public bool overrideColorForDecals = false;
	public Color colorForOverride;
	public bool overrideColorForParticles = false;
	public Color colorForParticles;
	public float lifeTime = 10;
	[HideInInspector]
	public float distanceBetweenManagerAndGenerators;
	[HideInInspector]
	public GameObject manager;	

	private float timer;
	
	void Start () {
		timer = Time.time;
		if(overrideColorForParticles){
			transform.particleSystem.startColor = colorForParticles;
		}else{
			// Without the override, the particles take the material's color.
			transform.particleSystem.startColor = transform.renderer.material.color;
		}
	}
	
	void Update () {
		if(Time.time - timer >= lifeTime){
			ExplodeExtern();
		}
		// manager must be set before the first Update. The range applies on both sides: with
		// manager at x 5 and distance 3, the projectile bursts at x 8 or more, or at x 2 or less.
		if(transform.position.x >= manager.transform.position.x + distanceBetweenManagerAndGenerators
		   ||transform.position.x <= manager.transform.position.x - distanceBetweenManagerAndGenerators){
			ExplodeExtern();
		}
	}

	void OnCollisionEnter(Collision collision) {
		if(collision.transform.tag == "Player"){
			Explode();
		}
	}

	public void Explode(){
		transform.collider.enabled = false;
		Destroy(transform.rigidbody);
		transform.renderer.enabled = false;
		if(overrideColorForDecals){
			manager.SendMessage("hitCochi", colorForOverride);
		}else{
			manager.SendMessage("hitCochi", transform.renderer.material.color);
		}
		transform.particleSystem.Play();
		Destroy(gameObject, transform.particleSystem.startLifetime);
	}

	public void ExplodeExtern(){
		transform.collider.enabled = false;
		Destroy(transform.rigidbody);
		transform.renderer.enabled = false;
		transform.particleSystem.Play();
		Destroy(gameObject, transform.particleSystem.startLifetime);
	}
	
	public void EnterLatrine(){
		ExplodeExtern();
	}
	
	public void StopObstacleManager(){
		ExplodeExtern();
	}
}
