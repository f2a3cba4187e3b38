/*
 * Positions a world-space canvas each LateUpdate at target plus offset, or at targetPosition when
 * no target is set. Subclasses such as DamageUI move that targetPosition themselves. In look-at
 * mode the canvas is placed using the camera, shrunk with distance and turned along the camera's
 * forward. Otherwise only the enable animation scales it, and that animation restarts on every
 * OnEnable.
 */
using UnityEngine;
using UnityEngine.Events;

public class WorldSpaceUI : MonoBehaviour
{
	public Camera dedicatedCamera;
	public bool lookAtCamera = true;
	public Transform target;
	public Vector3 offset;
	
	public float maxDistance = 100f;

	private Canvas m_canvas;

	public bool useEnableAnimation;
	public AnimationCurve enableAnimation;
	public float enableAnimationTime = 0.2f;
	
	private float onEnableTime
	{
		get;
		set;
	}

	protected bool useDedicatedCamera
	{
		get;
		private set;
	}

	protected Camera currentCamera
	{
		get;
		private set;
	}

	protected Vector3 lookAtPosition
	{
		get
		{
			if(target != null)
				return target.position + offset;
			return targetPosition;
		}
	}

	protected Vector3 targetPosition
	{
		get; set;
	}

	private Vector3 origScale
	{
		get; set;
	}

	private float curveModifier
	{
		get
		{
			if(useEnableAnimation)
			{
				// t runs from 0 at enable to 1 after enableAnimationTime. With 0.2 seconds,
				// sampling 0.1 seconds after enable reads the curve at 0.5, and from 0.2 seconds
				// on the factor stays at 1.
				float t = (Time.time - onEnableTime) / enableAnimationTime;
				if(t >= 1f){
					return 1f;
				}
				return enableAnimation.Evaluate(t);
			} else {
				return 1;
			}
		}
	}

	protected virtual void Awake()
	{
		// This is checked only once, so assigning dedicatedCamera later does not switch cameras.
		if(dedicatedCamera != null)
		{
			useDedicatedCamera = true;
		}

		m_canvas = GetComponent<Canvas>();

		targetPosition = transform.position;
		origScale = transform.localScale;
	}

	void OnEnable()
	{
		onEnableTime = Time.time;
	}

	void LateUpdate()
	{
		if(lookAtCamera)
			UpdateLookAtMode();
		else
		{
			transform.localScale = origScale * curveModifier;
		}
	}

	private void UpdateLookAtMode()
	{
		if(useDedicatedCamera)
			currentCamera = dedicatedCamera;
		else
			currentCamera = Player.Camera;

		// If neither camera exists, the whole UI object is destroyed.
		if(currentCamera == null)
		{
			Destroy(this.gameObject);
			return;
		}

		if(m_canvas.worldCamera != currentCamera)
		{
			m_canvas.worldCamera = currentCamera;
		}

		// set our position based on the camera position
		float distance = transform.SetInFrontOfCamera(lookAtPosition, 0.5f);

		// behind our camera
		if(distance < 0f)
		{
            transform.localScale = Vector3.zero;
        }
		else // scale based on how far away from camera we are
		{
			// With maxDistance 100, a distance of 25 gives 0.75 of the original scale, and 100 or
			// more gives 0.
			transform.localScale = origScale * Mathf.Clamp01(1f - distance / maxDistance) * curveModifier;
		}

		transform.forward = currentCamera.transform.forward;
	}
}
