/*
 * Signs out of Google Play Games when the application quits.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour {

	void OnApplicationQuit () {

		GooglePlayGames.PlayGamesPlatform.Instance.SignOut ();

	}

}
