/*
 * Assigns a fixed sorting layer ID to this object's skinned mesh renderer.
 */
using UnityEngine;

public class AddSortingLayerMesh : MonoBehaviour {


	void Start () {
	
		gameObject.GetComponent<SkinnedMeshRenderer> ().sortingLayerID = 20; 

	}
}
