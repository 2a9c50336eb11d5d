/*
 * Sharply slows any object on layer 10 that enters this trigger. For example, a velocity of (10,
 * 6, -30) becomes (0.5, 0.4, -1).
 */
using UnityEngine;

public class SlowDown : MonoBehaviour 
{
	 void OnTriggerEnter(Collider other)
     {
         if (other.gameObject.layer == 10) 
         {
			other.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(other.gameObject.GetComponent<Rigidbody>().velocity.x/20.0f, other.gameObject.GetComponent<Rigidbody>().velocity.y/15.0f, other.gameObject.GetComponent<Rigidbody>().velocity.z/30.0f);
         }
     }
}
