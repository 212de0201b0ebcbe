/*
 * Plays one-shot camera animations. SetZ10 or SetQ10 fetches the Animator, installs that model's
 * controller and hashes the two state names. After that, StartCamera and EndCameraAnimator raise
 * the Start and End bools, and Update lowers each one as soon as its state is reached, so neither
 * retriggers.
 */
using UnityEngine;

public class CameraAnimator : MonoBehaviour {

	public RuntimeAnimatorController controllerZ10;
	public RuntimeAnimatorController controllerQ10;

	private Animator cameraAnimator;
	private AnimatorStateInfo stateInfo;

	private int startState;
	private int endState;

	private bool init = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// cameraAnimator stays null until SetZ10 or SetQ10 runs, so Update exits here, and
		// StartCamera must not be called before then.
		if(!init)return;
		stateInfo = cameraAnimator.GetCurrentAnimatorStateInfo (0);

		if(stateInfo.nameHash == startState) {
			cameraAnimator.SetBool("Start",false);
		}

		if(stateInfo.nameHash == endState) {
			cameraAnimator.SetBool("End",false);
		}
	}

	public void StartCamera() {
		cameraAnimator.SetBool("Start",true);
	}

	public void EndCameraAnimator() {
		cameraAnimator.SetBool("End",true);
		cameraAnimator.SetBool("Start",false);
	}

	public void SetZ10() {
		cameraAnimator = GetComponent<Animator>();
		cameraAnimator.runtimeAnimatorController = controllerZ10;
		// These are full path hashes, compared against nameHash in Update.
		startState = Animator.StringToHash("Base Layer.StartCamera");
		endState = Animator.StringToHash("Base Layer.EndCamera");
		init = true;
	}

	public void SetQ10() {
		cameraAnimator = GetComponent<Animator>();
		cameraAnimator.runtimeAnimatorController = controllerQ10;
		startState = Animator.StringToHash("Base Layer.StartCamera");
		endState = Animator.StringToHash("Base Layer.EndCamera");
		init = true;
	}
}
