/*
 * Exposes SetInactiv, which deactivates the GameObject this component is attached to.
 */
using UnityEngine;

public class SetObjectInactiv : MonoBehaviour 
{
		
	public void SetInactiv()
	{
	    gameObject.SetActive(false);
	}
}
