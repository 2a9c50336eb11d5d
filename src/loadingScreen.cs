/*
 * Animates a looping loading indicator. After an optional switch of the canvas to
 * screen-space-camera mode, ArrowsLoading lights arrows 0 to 6 one every 0.1 seconds, then hides
 * all but the first and starts itself again.
 */
using UnityEngine;
using System.Collections;

public class loadingScreen : MonoBehaviour {

	public GameObject[] Arrows;

	public Canvas CanvasGO;

	public bool NoCanvasChange;

	// Use this for initialization
	void Start ()
	{
		if (NoCanvasChange == false) 
		{
			CanvasGO.renderMode = RenderMode.ScreenSpaceCamera;
		}

		StartCoroutine (ArrowsLoading());


	}

	IEnumerator ArrowsLoading()
	{

		yield return new WaitForSeconds (0.1f);

		// Arrows needs at least seven entries, and arrow 0 stays lit across cycles.
		Arrows[0].SetActive (true);

		yield return new WaitForSeconds (0.1f);

		Arrows[1].SetActive (true);

		yield return new WaitForSeconds (0.1f);

		Arrows[2].SetActive (true);

		yield return new WaitForSeconds (0.1f);

		Arrows[3].SetActive (true);

		yield return new WaitForSeconds (0.1f);

		Arrows[4].SetActive (true);

		yield return new WaitForSeconds (0.1f);

		Arrows[5].SetActive (true);

		yield return new WaitForSeconds (0.1f);

		Arrows[6].SetActive (true);

		yield return new WaitForSeconds (0.1f);


		for(int i = 1; i < Arrows.Length; i++)
		{

			Arrows[i].SetActive (false);

		}



		StartCoroutine (ArrowsLoading());
	}


}
