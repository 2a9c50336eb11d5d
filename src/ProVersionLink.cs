using UnityEngine;

/// <summary>
/// It has no behaviour, so attaching it changes nothing.
/// </summary>
public class ProVersionLink : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
