/*
 * Moves a transform from its current local pose to a target pose over a set duration. A caller
 * invokes StartTransition, which records the current position, rotation and scale and starts the
 * animation. Update then interpolates every frame until the duration has passed, and at that point
 * it clears the static WorldSelectorMenu.inTransition flag.
 */
using UnityEngine;

public class InstructionAnimation : MonoBehaviour {

    public float speedRotation;

    private Vector3 startPosition;
    private Vector3 endPosition;
    private Quaternion startRotation;
    private Quaternion endRotation;
    private Vector3 startScale;
    private Vector3 endScale;
    private float speed;
    private bool viewing;
    private bool animated;
    private bool going;
    private bool closing;
    private float startTimeSelected;
    private float startTransitionTime;
    private string worldName;
    private Vector3 tmpScale;

    private int side;

    void Start () {

        animated = false;
        viewing= false;
        going = false;
        side = 1;
        
    }

    void Update () {

        // Lerp clamps its fraction to 0..1. With speed 0.4, a frame 0.2 s in lands halfway, and
        // the frame that passes 0.4 s lands exactly on the end pose before the animation stops.
        if(animated){
            //Scale
            transform.localScale = Vector3.Lerp(startScale,endScale,(Time.time - startTransitionTime)/speed);
            //Position
            transform.localPosition = Vector3.Lerp(startPosition,endPosition,(Time.time - startTransitionTime)/speed);
            //Rotation
            transform.localRotation = Quaternion.Lerp(startRotation, endRotation, (Time.time -startTransitionTime)/speed);

            if((Time.time - startTransitionTime) > speed) {
                animated = false;
                WorldSelectorMenu.inTransition = false;
            }
        }

    }

    public void StartTransition(Vector3 position, Vector3 rotation, Vector3 scale, float speedTransition){

        // Because it starts from the current pose, a new call made mid-transition carries on from
        // wherever the object is.
        startPosition = transform.localPosition;
        startRotation = transform.localRotation;
        startScale = transform.localScale;

        endPosition =position;
        endRotation = Quaternion.Euler(rotation);
        endScale = scale;


        speed = speedTransition;
        animated = true;
        startTransitionTime = Time.time;

    }

}
