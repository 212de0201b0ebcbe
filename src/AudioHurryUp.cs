/*
 * Ramps the attached AudioSource's pitch from its starting value toward maxSpeed over fadeSpeedUp
 * seconds once HurryUp is called; NormalSpeed restores the starting pitch and stops the ramp.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioHurryUp : MonoBehaviour {
	
	[Range(0f,10f)]
	public float fadeSpeedUp = 9f;
	[Range(0f,3f)]
	float maxSpeed = 1.2f;
	float normalSpeed;
	AudioSource source;
	bool isHurryUpTime=false;
	float timer=0f;
	
	// Use this for initialization
	void Start () 
	{
		source = gameObject.GetComponent<AudioSource>();
		if(source!=null)
		{
			normalSpeed = source.pitch;
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isHurryUpTime)
		{
			// Lerp stops at maxSpeed; with a starting pitch of 1 and the defaults, 4.5 s in gives
			// 1.1.
			source.pitch = Mathf.Lerp(normalSpeed, maxSpeed, (Time.time-timer)/fadeSpeedUp);
		}
	}
	
	public void NormalSpeed()
	{
		source.pitch = normalSpeed;
		isHurryUpTime = false;
	}
	
	public void HurryUp()
	{
		if(!isHurryUpTime)
		{
			isHurryUpTime = true;
			timer = Time.time;
		}
	}
	
}
