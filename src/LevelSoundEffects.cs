using UnityEngine;

/// <summary>
/// Level sounds on the object tagged "SFX". HUD sends startLevel on READY and endLevel once in
/// the last second.
/// </summary>
public class LevelSoundEffects : MonoBehaviour {

	public AudioClip startLevelClip;
	public AudioClip endLevelClip;

	public void startLevel(){
		if(GlobalSettings.sound){
			audio.PlayOneShot(startLevelClip);
		}
	}

	public void endLevel(){
		if(GlobalSettings.sound){
			audio.PlayOneShot(endLevelClip);
		}
	}
}
