using UnityEngine;

/// <summary>
/// The first frame of the intro cinematic; MainMenu sends PlayFrame when it shows the frame.
/// </summary>
public class CinematicFrame : MonoBehaviour {

	public void PlayFrame(){
		gameObject.animation.Play();
	}
}
