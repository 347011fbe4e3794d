using UnityEngine;

/// <summary>
/// Effect sprite that drifts toward the camera's back along z and destroys itself once older than
/// lifeLength.
/// </summary>
public class SpritePop : MonoBehaviour 
{
	// how long it has lived so far
	private float lifeTime;
	// how fast to move
	private float popSpeed = 1.0f;			
	// how long will it live for
	private float lifeLength = 0.5f;		
	
	void Start() 
	{
		
	}
	
	void Update() 
	{
		// Move effect along z.
		transform.Translate( Vector3.back * Time.deltaTime * popSpeed );
		
		// Increase age.
		lifeTime += Time.deltaTime;
		
		// Is it dead?
		if (lifeTime > lifeLength) 
		{
			// With popSpeed 1 and lifeLength 0.5 it travels about 0.5 units before removal.
			Destroy( gameObject );	
		}
	}
}
