/*
 * Runs a usable toilet prop with a swinging door, flies and flush after use, and an out-of-service
 * period shown on a progress bar. UseLatrine marks it in use, messages the Player-tagged object
 * and opens the door; CloseLatrine shuts it and schedules reopening; StartOutOfService locks it
 * until WaitToActiveWC, UsePluger or EndGame clears outOfService. Update eases the door toward
 * target each frame, so every open or close just sets target and restarts doorTimer.
 */
using UnityEngine;
using System.Collections;

public class WCInteraction : MonoBehaviour
{
	public ParticleSystem flies;
	public Camera activeCamera;
	public UISprite progressBG;
	public UISprite progress;
	public float timeOutOfService;
	private GameObject cochi;
	private bool outOfService;
	private float startTime;
	private bool endedGame;
	private bool latrineInUse;
    public AudioClip flushSound;
    public HUD hud;
    [Range(0f,1.5f)]
	public float doorTransitionTime = 0.5f;
	[Range(0f,180f)]
	public float maxAngleOpenDoor = 135f;

	private float doorTimer;
	private Quaternion target;
	private Transform door;

	private Transform light;
	
	// Use this for initialization
	void Start () 
	{
		cochi = GameObject.FindGameObjectWithTag("Player");
		transform.GetComponent<Animator>().enabled = false;
		// Door and light are found by child index, so the children must keep this order.
		door = transform.GetChild(2);
		light = transform.GetChild(3);
		InitWC();
	}

	private void InitWC()
	{
		outOfService = false;
		progress.gameObject.SetActive(false);
		progressBG.gameObject.SetActive(false);
		endedGame = false;
		target = Quaternion.Euler(270f, 0f, 0f);
	}

	// Update is called once per frame
	void Update () 
	{
		if(outOfService){
			// Elapsed share of the period, e.g. 2 s into a 4 s timeOutOfService fills 0.5.
			progress.fillAmount = (Time.time-startTime)/timeOutOfService;
		}

		// The factor runs from 0 at doorTimer to 1 after doorTransitionTime, e.g. 0.25 s into 0.5
		// s gives 0.5; Lerp clamps it, so the door then rests at target.
		door.localRotation = Quaternion.Lerp(door.localRotation, target, (Time.time - doorTimer)/doorTransitionTime);
    }

	public void UseLatrine(){
		// Refused while out of service, already in use, or while CochiMovement.puking or
		// dizzyState is set.
		if(!outOfService && !latrineInUse && !CochiMovement.puking && !CochiMovement.dizzyState){
			latrineInUse = true;
			cochi.SendMessage("UseLatrine");
			OpenLatrine();
			light.gameObject.SetActive(true);
            hud.StopFinger();
        }
	}

	public void OpenLatrine(){
		target = Quaternion.Euler(270f, maxAngleOpenDoor, 0f);
		doorTimer = Time.time;
	}

	public void CloseLatrine(){
		target = Quaternion.Euler(270f, 0f, 0f);
		doorTimer = Time.time;
		// Started by name so EndGame can cancel both with StopCoroutine.
		StartCoroutine("WaitToStartFlies");
		StartCoroutine("OpenLatrineWithTime");
	}

	IEnumerator CloseLatrineSimple(){
		yield return new WaitForSeconds(1.5f);
		target = Quaternion.Euler(270f, 0f, 0f);
		doorTimer = Time.time;
	}

	IEnumerator OpenLatrineWithTime(){
		// Reopens 1.5 s before the stay ends, e.g. timeOnLatrine 4 reopens after 2.5 s.
		yield return new WaitForSeconds(cochi.GetComponent<CochiMovement>().timeOnLatrine - 1.5f);
		OpenLatrine();
	}

	IEnumerator WaitToStartFlies(){
		yield return new WaitForSeconds(1f);
		if(!endedGame){
			flies.Play();
            if(GlobalSettings.sound){
                audio.PlayOneShot(flushSound);
            }
        }
	}

	IEnumerator WaitToStopFlies(){
		yield return new WaitForSeconds(4);
		flies.Stop();
	}

	public void StartOutOfService(){
		// Needs the toilet in use and the game not ended; latrineInUse is cleared below, so repeat
		// calls before the next UseLatrine do nothing.
		if(!endedGame && latrineInUse){
			progress.gameObject.SetActive(true);
			progressBG.gameObject.SetActive(true);
			progress.fillAmount = 0;
			outOfService = true;
			startTime = Time.time;
			StartCoroutine("CloseLatrineSimple");
			Camera.allCameras[0].SendMessage("stopFlatulanceRoutine", SendMessageOptions.DontRequireReceiver);
			StartCoroutine("WaitToStopFlies");
			StartCoroutine("WaitToActiveWC");

			if(!PlayerProfile.showedInstructionOutToilet){
				hud.PauseForInstruction(InstructionType.WC);
				PlayerProfile.showedInstructionOutToilet = true;
			}

			latrineInUse = false;
			light.gameObject.SetActive(false);
		}
	}

	IEnumerator WaitToActiveWC(){
		yield return new WaitForSeconds(timeOutOfService);
		progress.gameObject.SetActive(false);
		progressBG.gameObject.SetActive(false);
		outOfService = false;
	}

	public void EndGame(){
		outOfService = false;
		progress.gameObject.SetActive(false);
		progressBG.gameObject.SetActive(false);
		StartCoroutine("CloseLatrineSimple");
		endedGame = true;
		latrineInUse = false;
		// Cancels pending reactivation, flush and reopening; the CloseLatrineSimple started above
		// still shuts the door after 1.5 s.
		StopCoroutine("WaitToActiveWC");
		StopCoroutine("WaitToStartFlies");
		StopCoroutine("OpenLatrineWithTime");
		if(flies.isPlaying)
		flies.Stop();
	}

	/// <summary>
	/// Ends the out-of-order state at once, and the WaitToActiveWC that would have ended it.
	/// </summary>
	public void UsePluger(){
		StopCoroutine("WaitToActiveWC");
		progress.fillAmount = 0;
		progress.gameObject.SetActive(false);
		progressBG.gameObject.SetActive(false);
		outOfService = false;
	}
}
