using UnityEngine;

/// <summary>
/// Level sounds on the object tagged "SFX". HUD sends startLevel on READY and endLevel on every
/// OnGUI call of the last second, so endLevel plays once until the next startLevel.
/// </summary>
public class LevelSoundEffects : MonoBehaviour {

	public AudioClip startLevelClip;
	public AudioClip endLevelClip;

	private bool endPlayed;

	public void startLevel(){
		endPlayed = false;
		if(GlobalSettings.sound){
			audio.PlayOneShot(startLevelClip);
		}
	}

	public void endLevel(){
		if(endPlayed) return;
		endPlayed = true;
		if(GlobalSettings.sound){
			audio.PlayOneShot(endLevelClip);
		}
	}
}
