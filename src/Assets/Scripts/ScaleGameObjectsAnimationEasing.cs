/*
 * Scales an object up from zero whenever its child renderer becomes enabled, then spins it. Each
 * FixedUpdate compares the renderer's enabled flag with the previous step's flag. On a rising edge
 * it restores the start rotation and starts the sequence: wait waitFrames steps, then ease the
 * scale to finalScale with Easing.BackEaseOut. On a falling edge it resets the counters and the
 * scale to zero.
 */
using UnityEngine;

public class ScaleGameObjectsAnimationEasing : MonoBehaviour {

	Vector3 initialScale;

	/// <summary>
	/// Start overwrites this with the object's scene scale, so any value set in the inspector is
	/// not used as the target.
	/// </summary>
	public Vector3 finalScale;

	public float rotationSpeed = 20f;
	public bool wantToRotate = true;

	/// <summary>
	/// Counts FixedUpdate steps, not rendered frames. This is how long to wait after the renderer
	/// turns on before scaling starts.
	/// </summary>
	public int waitFrames;
	int currentWaitFrames;

	Vector3 rotation;

	Quaternion initialRotation;

	bool easeFinished;

	/// <summary>
	/// This is also measured in fixed steps. The counter runs from 0 up to this value inclusive, so
	/// 15 gives 16 scaled steps before easeFinished is set.
	/// </summary>
	public float frameDuration = 15f;
	float frameCurrentTime;

	Renderer rendererComponent;
	/// <summary>
	/// Starts false, so a renderer that is already enabled triggers the ease on the first
	/// FixedUpdate.
	/// </summary>
	bool lastState;
	// Use this for initialization
	void Start () {

		rendererComponent = GetComponentInChildren<Renderer>(true);
		easeFinished = true;
		frameCurrentTime = 0f;

		initialScale = Vector3.zero;
		initialRotation = transform.rotation;
		currentWaitFrames = waitFrames;
		finalScale = transform.localScale;
		// Keeps the object hidden by scale. easeFinished is true, so nothing eases until the
		// rising-edge check below clears it.
		transform.localScale = Vector3.zero;
	}
	void FixedUpdate()
	{
		if(!easeFinished)
		{
			if(currentWaitFrames <= 0)
			{
				if(frameCurrentTime <= frameDuration)
				{
					// Each axis gets the elapsed steps, the start value, the change (final minus
					// start) and the total duration.
					transform.localScale = new Vector3(Easing.BackEaseOut(frameCurrentTime, initialScale.x, (finalScale.x - initialScale.x), frameDuration), 
						Easing.BackEaseOut(frameCurrentTime, initialScale.y, (finalScale.y - initialScale.y), frameDuration), 
						Easing.BackEaseOut(frameCurrentTime, initialScale.z, (finalScale.z - initialScale.z), frameDuration));
					frameCurrentTime++;
				}
				else 
				{
					easeFinished = true;
				}
			}
			else
			{
				currentWaitFrames--;
			}
		}
		else if(wantToRotate)
		{
			rotation = transform.eulerAngles;
			// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so rotationSpeed is
			// in degrees per second.
			rotation.y += Time.deltaTime * rotationSpeed;
			transform.eulerAngles = rotation;
		}

		// Rising edge: the renderer has just been enabled, so reset the rotation and restart the
		// ease.
		if(rendererComponent.enabled && !lastState)
		{
			transform.rotation = initialRotation;
			easeFinished = false;
		}
		// Falling edge: reset the counters and the scale so the next enable replays both the wait
		// and the scale-up from zero.
		if(!rendererComponent.enabled && lastState)
		{
			frameCurrentTime = 0f;
			currentWaitFrames = waitFrames;
			transform.localScale = Vector3.zero;

		}
		lastState = rendererComponent.enabled;
	}
}
