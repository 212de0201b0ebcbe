/*
 * Finds two child particle systems by index at start, child 0 for clouds and child 1 for the
 * weather effect, and turns emission off on both. For RAIN the cloud start color becomes
 * cloudColorA; other types keep their defaults. It runs in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class WeatherManager : MonoBehaviour {

	public WeatherType type;
	public Texture2D cloudParticle;
	public Color cloudColorA;
	public Color cloudColorB;
	public Texture2D rainParticle;

	private GameObject particleCloudSystem;
	private ParticleSystem particlesClouds;
	
	private GameObject particleSystem;
	private ParticleSystem particles;
	
	// Use this for initialization
	void Start () {
		particleCloudSystem = transform.GetChild(0).gameObject;
		particleSystem = transform.GetChild(1).gameObject;

		particlesClouds = particleCloudSystem.GetComponent<ParticleSystem>();
		
		particles = particleSystem.GetComponent<ParticleSystem>();

		particles.enableEmission = false;
		particlesClouds.enableEmission = false;
		switch(type){
			case WeatherType.RAIN:
				particlesClouds.startColor = cloudColorA;
			break;

		default:
		break;
		}
	}

	// Update is called once per frame
	void Update () {
	}
}
