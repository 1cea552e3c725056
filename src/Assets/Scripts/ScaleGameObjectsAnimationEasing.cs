using UnityEngine;

public class ScaleGameObjectsAnimationEasing : MonoBehaviour {

	Vector3 initialScale;

	public Vector3 finalScale;

	public float rotationSpeed = 20f;
	public bool wantToRotate = true;

	public int waitFrames;
	int currentWaitFrames;

	Vector3 rotation;

	Quaternion initialRotation;

	bool easeFinsih;

	public float frameDuration = 15f;
	float frameCurrentTime;

	Renderer rendererComponents;
	bool lastState;
	// Use this for initialization
	void Start () {

		rendererComponents = GetComponentInChildren<Renderer>(true);
		easeFinsih = true;
		frameCurrentTime = 0f;

		initialScale = Vector3.zero;
		initialRotation = transform.rotation;
		currentWaitFrames = waitFrames;
		finalScale = transform.localScale;
		transform.localScale = Vector3.zero;
	}
	void FixedUpdate()
	{
		if(!easeFinsih)
		{
			if(currentWaitFrames <= 0)
			{
				if(frameCurrentTime <= frameDuration)
				{
					transform.localScale = new Vector3(Easing.BackEaseOut(frameCurrentTime, initialScale.x, (finalScale.x - initialScale.x), frameDuration), 
						Easing.BackEaseOut(frameCurrentTime, initialScale.y, (finalScale.y - initialScale.y), frameDuration), 
						Easing.BackEaseOut(frameCurrentTime, initialScale.z, (finalScale.z - initialScale.z), frameDuration));
					frameCurrentTime++;
				}
				else 
				{
					easeFinsih = true;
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
			rotation.y += Time.deltaTime * rotationSpeed;
			transform.eulerAngles = rotation;
		}

		if(rendererComponents.enabled && !lastState)
		{
			transform.rotation = initialRotation;
			easeFinsih = false;
		}
		if(!rendererComponents.enabled && lastState)
		{
			frameCurrentTime = 0f;
			currentWaitFrames = waitFrames;
			transform.localScale = Vector3.zero;

		}
		lastState = rendererComponents.enabled;
	}
}
