/*
 * Destroys each object in DestroyList as soon as this component wakes.
 */
using UnityEngine;

public class DestroyIt : MonoBehaviour {
	public GameObject[] DestroyList;
	void Awake () {
		for(int i = 0; i < DestroyList.Length; i++)
		{
			Destroy(DestroyList[i]);
		}
	}
}
