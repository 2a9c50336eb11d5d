/*
 * Animates a row of arrows by switching them on one at a time every 0.1 seconds, then turning off
 * all but the first and starting over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JustArrows : MonoBehaviour {
	
	
	public GameObject[] Arrows;

	void Start () {
	
		StartCoroutine (ArrowsLoading ());
	}

	/// <summary>
	/// Arrows needs at least seven entries. Each cycle spans eight waits (about 0.8 s) and ends by
	/// starting a fresh coroutine instead of looping.
	/// </summary>
	IEnumerator ArrowsLoading(){
	
	
		yield return new WaitForSeconds (.1f);
		Arrows [0].SetActive (true);
		yield return new WaitForSeconds (.1f);
		Arrows [1].SetActive (true);
		yield return new WaitForSeconds (.1f);
		Arrows [2].SetActive (true);
		yield return new WaitForSeconds (.1f);
		Arrows [3].SetActive (true);
		yield return new WaitForSeconds (.1f);
		Arrows [4].SetActive (true);
		yield return new WaitForSeconds (.1f);
		Arrows [5].SetActive (true);
		yield return new WaitForSeconds (.1f);
		Arrows [6].SetActive (true);
		yield return new WaitForSeconds (.1f);
		
		// The loop starts at index 1, so Arrows[0] stays lit between cycles.
		for(int i=1;i<Arrows.Length;i++){
			Arrows[i].SetActive(false);
		}

		StartCoroutine (ArrowsLoading ());


	
	}


}
