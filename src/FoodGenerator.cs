/*
 * Spawns good food, bad food and at most one plunger at random x offsets around this object, using
 * three self-restarting coroutines. StartGenerator clears the flags and starts all three.
 * StopGenerator sets ended, stops every coroutine and destroys all objects tagged Bad or Good;
 * objects tagged Plunger are left in place.
 */
using UnityEngine;
using System.Collections;

public class FoodGenerator : MonoBehaviour {

	public GameObject[] goodFood;
	public GameObject[] badFood;
	public GameObject toiletPlunger;

	public Vector2 instanteAreaZ10;
	public Vector2 instanteAreaQ10;

	public float speedToiletPlunger;
	public float speedGoodGenerator;
	public float speedBadGenerator;
	public bool ended;

	private Vector2 instanteArea;
	private int index;
	private bool toiletPlungerGenerated;
	private GameObject[] foodOnScene;

	void Start()
	{
		// The x offset range is chosen once, from BB10UIManager.isQ10.
		instanteArea = BB10UIManager.isQ10 ? instanteAreaQ10 : instanteAreaZ10;
		ended = false;
	}
	
	/// <summary>
	/// Re-schedules itself after each wait until ended is set; StopGenerator also stops a run
	/// already waiting, so a quick restart does not leave it looping beside the new one.
	/// </summary>
	private IEnumerator GenerateGoodFood()
	{
		index = Random.Range(0, goodFood.Length);
		Instantiate(goodFood[index], transform.position + new Vector3(Random.Range(instanteArea.x, instanteArea.y), 0,0), goodFood[index].transform.rotation);
		yield return new WaitForSeconds(speedGoodGenerator);
		if(!ended)
		{
			StartCoroutine(GenerateGoodFood());
		}
	}

	private IEnumerator GenerateBadFood()
	{
		// The int upper bound is exclusive, so only the first maxFoodID entries of badFood are
		// used; with maxFoodID 3, indices 0 to 2.
		index = Random.Range(0, GlobalSettings.currentLevelData.maxFoodID);
		Instantiate(badFood[index], transform.position + new Vector3(Random.Range(instanteArea.x, instanteArea.y), 0,0),badFood[index].transform.rotation);
		yield return new WaitForSeconds(speedBadGenerator);
		if(!ended)
		{
			StartCoroutine(GenerateBadFood());
		}
	}

	private IEnumerator GenerateToiletPlunger()
	{
		// Each try waits first, then spawns with a 40% chance (a roll above 60 of 100). After one
		// spawn it stops retrying until StartGenerator clears the flag.
		yield return new WaitForSeconds(speedToiletPlunger);
		if(Random.Range(0.0f , 100.0f) > 60.0f)
		{
			Instantiate(toiletPlunger, transform.position + new Vector3(Random.Range(instanteArea.x, instanteArea.y), 0,0),toiletPlunger.transform.rotation);
			toiletPlungerGenerated = true;
		}
		if(!toiletPlungerGenerated && !ended)
		{
			StartCoroutine(GenerateToiletPlunger());
		}
	}

	public void StartGenerator()
	{
		ended = false;
		toiletPlungerGenerated = false;
		StartCoroutine(GenerateBadFood());
		StartCoroutine(GenerateGoodFood());
		StartCoroutine(GenerateToiletPlunger());
	}

	public void StopGenerator()
	{
		ended = true;
		StopAllCoroutines();
		foodOnScene = GameObject.FindGameObjectsWithTag("Bad");
		for(int i=0; i<foodOnScene.Length; i++)
		{
			Destroy(foodOnScene[i]);
		}
		
		foodOnScene = GameObject.FindGameObjectsWithTag("Good");
		for(int i=0; i<foodOnScene.Length; i++)
		{
			Destroy(foodOnScene[i]);
		}
	}

}
