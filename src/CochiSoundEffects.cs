/*
 * Plays each assigned clip once on this object's AudioSource; CochiMovement calls these methods by
 * name through SendMessage.
 */
using UnityEngine;

public class CochiSoundEffects : MonoBehaviour {

	public AudioClip jump;
	public AudioClip goodFood;
	public AudioClip badFood;
	public AudioClip damage;

	public void PlayJump(){
		audio.PlayOneShot(jump);
	}

	public void PlayGoodFood(){
		audio.PlayOneShot(goodFood);
	}

	public void PlayBadFood(){
		audio.PlayOneShot(badFood);
	}

	public void PlayDamage(){
		audio.PlayOneShot(damage);
	}
}
