using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A floating damage number that drifts up, falls under gravity, fades out and then destroys
/// itself.
/// </summary>
public class DamageUI : WorldSpaceUI
{	
	public Text textDamage;
	public float initialMoveSpeed = 10f;
	public float gravity = 5f;
	private Vector3 moveVelocity = Vector3.zero;
	
	public float lifeTime = 2f;
	private float m_startTime;
	
	void Start()
	{
		m_startTime = Time.time;
	}
	
	/// <summary>
	/// Simple Euler step: gravity first reduces the upward speed, then the speed moves the
	/// position.
	/// </summary>
	void Update()
	{
		// apply gravity to our move velocity
		moveVelocity -= Vector3.up * gravity * Time.deltaTime;
		targetPosition += moveVelocity * Time.deltaTime;
		
		// calculate our lifetime
		float f = Mathf.Clamp01((Time.time - m_startTime) / lifeTime );
		
		// set our image alpha based on our current time in lifetime
		textDamage.SetAlpha(1f - f);
		
		if(f >= 1f)
			Object.Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Should be called right after spawning; the speed and gravity multipliers act on the values
	/// set in the inspector.
	/// </summary>
	public void Initialize(string msg, Color color, float speedMod, float gravityMod)
	{
		textDamage.text = msg;
		textDamage.color = color;
		
		// apply modifiers
		initialMoveSpeed *= speedMod;
		gravity *= gravityMod;
		
		// calculate move velocity
		moveVelocity = Vector3.RotateTowards(Vector3.up, Utilities.Helpers.RandomOnUnitCircle(), Random.Range(5f, 25f) * Mathf.Deg2Rad, 0f) * initialMoveSpeed;
	}
}
