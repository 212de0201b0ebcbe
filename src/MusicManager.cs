using UnityEngine;

/// <summary>
/// Background music on the object tagged "BGM", beside AudioHurryUp; every call acts on that
/// object's AudioSource.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MusicManager : MonoBehaviour {

	public bool isPlaying {
		get { return audio.isPlaying; }
	}

	public void PlayMusic(){
		audio.Play();
	}

	public void StopMusic(){
		audio.Stop();
	}

	public void MuteMusic(){
		audio.mute = true;
	}

	public void UnMuteMusic(){
		audio.mute = false;
	}
}
