/*
 * Every frame, the background sprite's alpha pulses between 0 and 1, with speed scaling how fast
 * the cosine runs.
 */
using UnityEngine;

public class AlphaSwitcher : MonoBehaviour 
{
	//----------Variables:

	float alpha;
	public UISprite background;
	public float speed;

	//----------Methods:

	void Update ()
	{
		alpha 						= Mathf.Abs(Mathf.Cos(Time.time*speed));
		background.alpha 			= alpha;
	}
}
