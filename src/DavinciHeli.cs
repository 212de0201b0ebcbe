/*
 * Spins and bobs the object above a stored origin. It stays still until NewOrigin is called, which
 * pauses it for one second and then restarts the timer.
 */
using UnityEngine;
using System.Collections;

public class DavinciHeli : MonoBehaviour {

	public float speedRotate = 1;
	public float maxHeigth = 2;
	private float timer;
	private Vector3 orig;
	private float delay;
	private bool rotate;

	void Start () {
		timer = Time.time;
		orig = transform.position;
	}
	
	void FixedUpdate () {
		if(rotate){
			// Sine plus 3 stays between 2 and 4, so each step turns 2 to 4 degrees.
			transform.Rotate(-Vector3.forward*Mathf.Abs(Mathf.Sin((Time.time - timer) * speedRotate * Time.deltaTime)+3));
			transform.position = orig + Vector3.up * maxHeigth * Mathf.Abs(Mathf.Sin((Time.time - timer) * speedRotate * Time.deltaTime));
		}
	}

	public void NewOrigin(Vector3 newOrigin){
		orig = newOrigin;
		rotate = false;
		StartCoroutine(waitRoutine());
	}

	private IEnumerator waitRoutine(){
		yield return new WaitForSeconds (1);
		timer = Time.time;
		rotate = true;
	}
}
