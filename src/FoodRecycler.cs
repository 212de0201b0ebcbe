/*
 * Destroys anything tagged Good, Bad or Plunger that collides with this object; collisions with
 * any other tag are ignored.
 */
using UnityEngine;

public class FoodRecycler : MonoBehaviour
{

	private void OnCollisionEnter(Collision recyclerCollision)
	{
		if(recyclerCollision.transform.CompareTag("Good"))
		{
			Destroy(recyclerCollision.gameObject);
		}
		else if(recyclerCollision.transform.CompareTag("Bad"))
		{
			Destroy(recyclerCollision.gameObject);
		}
		else if(recyclerCollision.transform.CompareTag("Plunger"))
		{
			Destroy(recyclerCollision.gameObject);
		}
	}

}
