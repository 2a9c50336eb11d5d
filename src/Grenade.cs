/*
 * Advances the object each frame through ProjectileHelper.UpdateProjectile, which gets position
 * and velocity by ref so both carry over to the next frame, and destroys the object once its y
 * drops below zero.
 */
using UnityEngine;


public class Grenade : MonoBehaviour {
	
	public float m_Gravity = -9.81f;
	

	public Vector3 m_CurrentVelocity = new Vector3(1,0,0);

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		float t = Time.deltaTime;
		
				
		Vector3 newPosition = this.transform.position;

		ProjectileHelper.UpdateProjectile(ref newPosition, ref m_CurrentVelocity, m_Gravity, t);

		this.transform.position = newPosition;

		if (newPosition.y < 0) {
			
			Destroy (this.gameObject);
		}
	}
}
