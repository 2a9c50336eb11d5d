/*
 * An empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class BuyBallSelection : MonoBehaviour 
{

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}
