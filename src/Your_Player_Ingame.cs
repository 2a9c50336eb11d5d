/*
 * Enables one in-game character from AllAvaibleChars using the stored YourPlayer index, falling
 * back to the first entry when the index is above 1.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class Your_Player_Ingame : MonoBehaviour
{
	public int NewPlayer_Int;

	public List <GameObject> AllAvaibleChars = new List<GameObject>();

	void Start ()
	{	

		int Getlastused = ObscuredPrefs.GetInt ("YourPlayer");

		if (Getlastused <= 1) {

			AllAvaibleChars[Getlastused].SetActive(true);

		} else {

			AllAvaibleChars[0].SetActive(true);
		}


	}

}
