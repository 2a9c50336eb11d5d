/*
 * Once in Awake, scales the main camera's orthographic size by the SetUpX/SetUpY reference aspect
 * divided by the screen aspect, which keeps the reference width visible; a taller screen zooms
 * out.
 */
using UnityEngine;

public class reziseSceene : MonoBehaviour
{
	public float SetUpX;
	public float SetUpY;


	private float Dif;
	private float DifUsed;

	void Awake ()
	{		
				

		float WidthF = SetUpX / Camera.main.pixelWidth;
		float ScreenRatioF = (float)Camera.main.pixelWidth /(float)Camera.main.pixelHeight;

		float HeightF = SetUpX / Camera.main.pixelHeight;

		float SetUpSceeneF = SetUpX / SetUpY;

		
		ScreenRatioF = SetUpSceeneF / ScreenRatioF;

		Camera.main.orthographicSize = Camera.main.orthographicSize * ScreenRatioF;




	}

	void Update ()
	{

	}
}
