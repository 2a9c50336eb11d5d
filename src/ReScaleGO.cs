using UnityEngine;

/// <summary>
/// Scales objects to make up for a screen shape that differs from the 720x1280 portrait layout.
/// </summary>
public class ReScaleGO : MonoBehaviour {

	public GameObject[] RescaleGOS;

	// Use this for initialization
	void Start () {

		float targetaspect = 720.0f / 1280.0f;

		// determine the game window's current aspect ratio
		float windowaspect = (float)Camera.main.pixelWidth / Camera.main.pixelHeight;

		// This is target aspect over actual aspect. For example, a 1080x2340 screen gives 0.5625 /
		// 0.4615 ≈ 1.22, so objects grow on narrower screens. The multiply compounds if Start runs
		// again on the same objects.
		windowaspect = targetaspect / windowaspect;

		for (int i = 0; i < RescaleGOS.Length; i++) {

			// rescale the GOs
			RescaleGOS[i].transform.localScale = RescaleGOS[i].transform.localScale*windowaspect;
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}



}
