/*
 * Moves the camera in FixedUpdate through flag-driven effects: vertical and horizontal following
 * of a target point on the player, shaking during a flatulence sequence, zooming to and from a
 * stored latrine pose, and a short zoom on the player for the puke sequence. StartCamera starts
 * following after delayTime. startFlatulanceRoutine and stopFlatulanceRoutine open and close the
 * shake sequence with the latrine zoom around it. EndCamera winds everything down and hands
 * control back to the Animator.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour
{
	public Camera zoomLatrineCamera;
	[Range(0.125f , 1.0f)] public float zoomLatrineTime = 0.5f;

	public bool enableCameraVerticalMove = true;
	[Range(0f, 5f)] public float jumpDelayHeigth = 1f;
	[Range(0f, 1f)] public float jumpTime = 0.65f;
	[Range(0f, 3f)] public float delayTime = 2f;

	public bool enableCameraHorizontalMove = true;
	[Range(0f, 10f)] public float minPanCameraDistance = 1f;
	[Range(0f, 30f)] public float maxPanCameraDistance = 15f;
	[Range(0f, 30f)] public float maximumDistanceBetweenCochiAndCamera = 9f;
	[Range(0f, 20f)] public float speedPanCamera = 2f;

	[Range(0f, 0.1f)] public float shakeDecay = 0.001f;
	[Range(0f, 1f)] public float shakeIntensity = 0.05f;
	[Range(0f, 1f)] public float minDelayForFlatulence = 1f;
	[Range(1f, 2f)] public float maxDelayForFlatulence = 1.5f;

	[Range(0f, 30f)] public float offsetForwardCochi = 9f;
	
	public bool enablePukeZoom = true;
	[Range(0f, 25f)] public float pukeDistanceCamera = 8f;
	[Range(0f, 20f)] public float pukeHeightCamera = 2.2f;
	[Range(0f, 10f)] public float pukeAnimationTime = 1f;
	[Range(0f, 10f)] public float pukeFocusTime = 0.5f;
	[Range(0f, 50f)] public float dizzyIntensity = 5f;
	[Range(0f, 1000f)] public float dizzySpeed = 600f;
	
	private Vector3 startCameraPosition;
	private GameObject cochi;
	private Vector3 cochiStartPosition;

	private bool onJump = false;
	private float jumpTimer;
	private float cochiCamVerticalOffset = 0f;
	private float cochiCamHorizontalOffset = 0f;
	private float delayTimer = 0f;
	private bool enableFollowCamera = false;
	private bool onStartFollow = false;

	private bool onShakeEffect = false;
	private Vector3 originPosition;
    private Quaternion originRotation;
    private float shake_decay;
    private float shake_intensity;

	private bool onFlatulenceSecuence = false;
	private float temporalyFlatulenceDelay = 0f;
	private float flatulenceTimer = 0f;
	private	Quaternion originalRot;

	private bool hasLatrineCamera;
	private Vector3 zoomLatrineCameraPosition;
	private Quaternion zoomLatrineCameraRotation;
	private Vector3 lastCameraPosition;
	private Quaternion lastCameraRotation;
	private float zoomTimer;
	private bool zoomIn;
	private bool zoomOut;
	private bool endingGame;

	private float pukeTimer;
	private Vector3 lastCamPos;
	private Quaternion lastCamRot;
	private bool pukeZoom = false;
	private GameObject realCochi;
	private Transform hud;

	void Start ()
	{
		InitCamera();
		// Requires an object tagged HUD; the puke zoom sends enableInput to it when it starts and
		// when it ends.
		hud = GameObject.FindGameObjectWithTag("HUD").transform;
	}
	
	void FixedUpdate()
	{
		if(enableFollowCamera && Time.time - delayTimer >= delayTime) 
		{
			// On the first frame of following, the current pose becomes the baseline and the
			// offset to the target is captured. The Animator is turned off so it stops overriding
			// these transform writes.
			if(!onStartFollow)
			{
				onStartFollow = true;
				startCameraPosition = transform.position;
				cochiCamVerticalOffset 	= startCameraPosition.y - cochi.transform.position.y;
				cochiCamHorizontalOffset= startCameraPosition.x - cochi.transform.position.x;
				originalRot = transform.rotation;
				transform.GetComponent<Animator>().enabled = false;
			}

			if(enableCameraVerticalMove && !onShakeEffect && !pukeZoom)
			{
				// A jump starts once the target rises jumpDelayHeigth above its height at
				// InitCamera. It is not restarted while one runs or during a flatulence sequence.
				if(cochiStartPosition.y + jumpDelayHeigth < cochi.transform.position.y && !onJump && !onFlatulenceSecuence) // tiempo de salto
				{
					jumpTimer = Time.time;
					onJump = true;
				}
				
				if(onJump)
				{
					jumpInterpolation();
				}
			}

			if(enableCameraHorizontalMove && !onFlatulenceSecuence && !pukeZoom)
			{
				panInterpolation();
			}

			if(onShakeEffect && !onJump  && onFlatulenceSecuence && !pukeZoom)
			{
				shakeInterpolation();
			}
		}

		if(zoomIn && hasLatrineCamera && !pukeZoom)
		{
			// Lerp clamps its factor, so the camera reaches the latrine pose at zoomLatrineTime
			// and holds it until zoomOut begins.
			transform.position = Vector3.Lerp (lastCameraPosition, zoomLatrineCameraPosition, (Time.time - zoomTimer) / zoomLatrineTime);
			transform.rotation = Quaternion.Lerp (lastCameraRotation, zoomLatrineCameraRotation, (Time.time - zoomTimer) / zoomLatrineTime);
			if(Time.time - zoomTimer >= zoomLatrineTime)
			{
				zoomIn = false;
			}
		}

		if(zoomOut && hasLatrineCamera && !pukeZoom)
		{
			transform.position = Vector3.Lerp (zoomLatrineCameraPosition, lastCameraPosition, (Time.time - zoomTimer) / zoomLatrineTime);
			transform.rotation = Quaternion.Lerp (zoomLatrineCameraRotation, lastCameraRotation, (Time.time - zoomTimer) / zoomLatrineTime);
			// Zoom-out completes only once any shake has ended, then sets the saved pose exactly.
			// If EndCamera was called, control then passes to the Animator.
			if(Time.time - zoomTimer >= zoomLatrineTime && !onShakeEffect)
			{
				zoomOut = false;
				zoomIn = false;
				onFlatulenceSecuence = false;
				onShakeEffect = false;
				transform.position = lastCameraPosition;
				transform.rotation = lastCameraRotation;

				if(endingGame)
				{
					endingGame = false;
					transform.GetComponent<Animator>().enabled = true;
					this.SendMessage("EndCameraAnimator");
				}
			}
		}

		// Triggers a shake after each random delay while the sequence lasts. The first delay
		// includes zoomLatrineTime, e.g. 1.2 + 0.5 = 1.7 s, so shaking starts after the zoom-in.
		if(onFlatulenceSecuence && (Time.time - flatulenceTimer) >= temporalyFlatulenceDelay && !pukeZoom)
		{
			shakeCamera();

			temporalyFlatulenceDelay = Random.Range(minDelayForFlatulence , maxDelayForFlatulence);
			flatulenceTimer = Time.time;
		}

		if(pukeZoom && !onFlatulenceSecuence && !onShakeEffect)
		{
			// With pukeAnimationTime 1 and pukeFocusTime 0.5, the camera moves from 0 to 0.5 s
			// toward a point pukeDistanceCamera back along world z and pukeHeightCamera above the
			// player. It holds from 0.5 to 1 s and returns from 1 to 1.5 s, then restores the
			// saved position and re-enables HUD input.
			if(Time.time - pukeTimer < pukeAnimationTime/2)
			{
				transform.position = Vector3.Lerp(lastCamPos , realCochi.transform.position - (Vector3.forward * pukeDistanceCamera) + (Vector3.up * pukeHeightCamera) , (Time.time - pukeTimer)/(pukeAnimationTime/2));
			}
			else if(Time.time - pukeTimer >= pukeAnimationTime/2 && Time.time - pukeTimer < ((pukeAnimationTime/2) + pukeFocusTime))
			{
			}
			else if(Time.time - pukeTimer <= pukeAnimationTime + pukeFocusTime)
			{
				transform.position = Vector3.Lerp(realCochi.transform.position - (Vector3.forward * pukeDistanceCamera) + (Vector3.up * pukeHeightCamera) ,lastCamPos,  (Time.time - pukeTimer - ((pukeAnimationTime/2) + pukeFocusTime))/(pukeAnimationTime/2));
			}
			else
			{
				transform.position = lastCamPos;
				pukeZoom = false;
				if(hud != null)
				{
					hud.SendMessage("enableInput" , true);
				}
			}
		}
	}
	
	public void InitCamera()
	{
		if(zoomLatrineCamera != null)
		{
			hasLatrineCamera = true;
			zoomLatrineCameraPosition = zoomLatrineCamera.transform.position;
			zoomLatrineCameraRotation = zoomLatrineCamera.transform.rotation;
			// Only the pose is kept; the latrine camera object is destroyed.
			Destroy(zoomLatrineCamera.gameObject);
		}

		cochi = GameObject.FindGameObjectWithTag("Player");
		realCochi = cochi;
		// The follow target is a child named TargetCamera, placed offsetForwardCochi along the
		// player's right axis and created only if missing. From here cochi is that target, while
		// realCochi stays the player for the puke zoom.
		if(cochi.transform.FindChild("TargetCamera") == null)
		{
			GameObject target = new GameObject ("TargetCamera");
			target.transform.parent = cochi.transform;
			target.transform.position = cochi.transform.position + (cochi.transform.right * offsetForwardCochi);
		}
		cochi = cochi.transform.FindChild("TargetCamera").gameObject;
		endingGame = false;
		cochiStartPosition = cochi.transform.position;
	}
	
	public void StartCamera()
	{
		InitCamera();
		// Re-initialising refreshes the target and the jump baseline; following starts delayTime
		// after this call.
		enableFollowCamera = true;
		delayTimer = Time.time;
	}
	
	/// <summary>
	/// Each branch stops an active sequence so its zoom-out can finish; with no zoom-out to wait
	/// for (none active, or no latrine camera) the end animation starts at once.
	/// </summary>
	public void EndCamera()
	{
		if(onFlatulenceSecuence)
		{
			onFlatulenceSecuence = false;
			stopFlatulanceRoutine();
		}
		else if(onShakeEffect)
		{
			onShakeEffect = false;
			stopFlatulanceRoutine();
		}
		else if(zoomIn)
		{
			zoomIn = false;
			stopFlatulanceRoutine();
		}
		if(!zoomOut)
		{
			onShakeEffect = false;
			transform.GetComponent<Animator>().enabled = true;
			this.SendMessage("EndCameraAnimator");
		}
		// Clearing onStartFollow makes the next StartCamera capture fresh offsets. endingGame
		// makes a running zoom-out hand over to the Animator when it completes.
		onShakeEffect = false;
		endingGame = true;
		enableFollowCamera = false;
		onStartFollow = false;
		
	}

	private void shakeCamera()
	{
		// A shake is skipped while jumping or already shaking. The pose captured here is the
		// centre the jitter is applied around.
		if(!onJump && !onShakeEffect)
		{
			originPosition = transform.position;
            originRotation = transform.rotation;
            shake_intensity = shakeIntensity;
            shake_decay = shakeDecay;
            onShakeEffect = true;
		}

	}

	private void jumpInterpolation()
	{
		// Each step lerps from the starting camera height to the target height plus the captured
		// offset, keeping x and z. With jumpTime 0.65, the camera is halfway at 0.325 s and the
		// jump ends at 0.65 s.
		transform.position = Vector3.Lerp(new Vector3 (transform.position.x, startCameraPosition.y, transform.position.z) , 
		                                  new Vector3 (transform.position.x, cochi.transform.position.y + cochiCamVerticalOffset, transform.position.z) , 
		                                  	(Time.time - jumpTimer)/jumpTime);
		
		if(Time.time - jumpTimer >= jumpTime)
		{
			onJump = false;
		}
	}

	private void panInterpolation()
	{
		float cameraDifDistancebetweenX = (startCameraPosition.x - cochi.transform.position.x - cochiCamHorizontalOffset);

		// Pans only while the target stays within maxPanCameraDistance of its start-relative
		// position, the camera is more than minPanCameraDistance off its offset, and the camera is
		// more than maximumDistanceBetweenCochiAndCamera from the target in x.
		if(Mathf.Abs(cameraDifDistancebetweenX) < maxPanCameraDistance)
		{
			if(Mathf.Abs(transform.position.x - cochi.transform.position.x - cochiCamHorizontalOffset) > minPanCameraDistance)
			{
				if(Mathf.Abs(transform.position.x - cochi.transform.position.x) > maximumDistanceBetweenCochiAndCamera)
				{
					// Covers the fraction Time.deltaTime * speedPanCamera of the remaining gap per
					// step, e.g. 0.04 with a 0.02 s step and speed 2, so the pan eases in.
					transform.position = 
						Vector3.Lerp(transform.position, 
						             new Vector3 (cochi.transform.position.x + cochiCamHorizontalOffset, transform.position.y, transform.position.z), 
						             Time.deltaTime * speedPanCamera);
				}
			}
		}
	}

	private void shakeInterpolation()
	{
		if(shake_intensity > 0)
		{
	        transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
	        transform.rotation = new Quaternion(
	        originRotation.x + Random.Range(-shake_intensity,shake_intensity),
	        originRotation.y + Random.Range(-shake_intensity,shake_intensity),
	        originRotation.z + Random.Range(-shake_intensity,shake_intensity),
	         originRotation.w + Random.Range(-shake_intensity,shake_intensity));
	        // Intensity falls by shake_decay each step; with 0.05 and 0.001 the shake lasts 50
	        // steps.
	        shake_intensity -= shake_decay;
      	}
      	else
      	{
      		onShakeEffect = false;
      	}
	}

	public void startFlatulanceRoutine()
	{
		temporalyFlatulenceDelay = Random.Range(minDelayForFlatulence , maxDelayForFlatulence);
		//Zoom cameara latrine
		if(hasLatrineCamera)
		{
			// This is the pose that zoom-out returns to.
			lastCameraPosition = transform.position;
			lastCameraRotation = transform.rotation;

			temporalyFlatulenceDelay += zoomLatrineTime;

			zoomTimer = Time.time;
			zoomIn = true;
			zoomOut = false;
		}
		flatulenceTimer = Time.time;
		onFlatulenceSecuence = true;
	}

	public void stopFlatulanceRoutine()
	{
		// With a latrine camera, the sequence flag stays on until zoom-out completes in
		// FixedUpdate; without one, the sequence ends at once.
		if(hasLatrineCamera)
		{
			zoomIn = false;
			zoomOut = true;
			zoomTimer = Time.time;
		}
		else
		{
			onFlatulenceSecuence = false;
		}
	}

	public void pukeZoomSecuence(float remainingTime)
	{
		// Runs only when the whole zoom fits within the remaining time plus a 0.5 s allowance, and
		// not during a flatulence sequence or shake, which the zoom would wait for forever.
		if((pukeAnimationTime + pukeFocusTime) < (remainingTime + 0.5f) && enablePukeZoom && !onFlatulenceSecuence && !onShakeEffect)
		{
			lastCamPos = transform.position;
			lastCamRot = transform.rotation;
			pukeTimer = Time.time;
			pukeZoom = true;
			
			// HUD input stays off until the zoom finishes in FixedUpdate.
			if (hud != null) {
				hud.SendMessage ("enableInput" , false);
			}
		}
	}
	
}
