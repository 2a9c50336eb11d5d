/*
 * Signs the player into Google Play Games and shows their name and profile picture on two labels
 * and two images. Start activates the platform. Update then checks authentication every frame:
 * while signed in, it copies the name each frame and builds the avatar sprite until one is set;
 * while signed out, it asks the local user to authenticate. A successful sign-in fills the same UI
 * and calls Authenticate, which reinitializes the platform with saved games enabled. ReLogin runs
 * the same sign-in on demand, and LoggedIN mirrors the last known state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using CodeStage.AntiCheat.ObscuredTypes;



public class Ingame_Login : MonoBehaviour {


	public Image G_Play_Image;
	public Image G_Play_Image3;

	public Text PlayerName_Text;
	public Text PlayerScoreBoard_Text;

	/// <summary>
	/// Becomes true once both images share a sprite built from the profile picture; after that
	/// Update stops rebuilding it.
	/// </summary>
	private bool UpdatePicOnce;
	private bool UpdateNameOnce;
	/// <summary>
	/// Guards Get_Other_Player_Image so its download and sprite setup run at most once per
	/// component.
	/// </summary>
	private bool once;

	private Texture2D MyAvatar;

	public bool LoggedIN;
	
	
	void Start(){

		PlayGamesPlatform.Activate ();
		
	}

	void Update(){
	
	
		if(PlayGamesPlatform.Instance.IsAuthenticated()){
		
			LoggedIN=true;
			
			// The name is copied on every signed-in frame, so a name that arrives late still
			// reaches both labels.
			if(Social.localUser.userName!=null){
				
			PlayerName_Text.text = Social.localUser.userName;
			PlayerScoreBoard_Text.text=PlayerName_Text.text;
			}
			
			if (UpdatePicOnce==false){
				
				Texture2D Get_Image=Social.localUser.image;
				// The profile image can still be null for some frames after sign-in; skipping
				// leaves UpdatePicOnce false, so the next frame tries again.
				if(Get_Image!=null){
				// The sprite spans the whole texture with its pivot at the centre (0.5, 0.5).
				G_Play_Image.sprite=Sprite.Create(Get_Image, new Rect(0, 0, Get_Image.width, Get_Image.height), new Vector2(0.5f, 0.5f));
				G_Play_Image.gameObject.SetActive(true);
				G_Play_Image.color=Color.white;
				
				G_Play_Image3.sprite=G_Play_Image.sprite;
				
				
				if(G_Play_Image3.sprite!=null){
					UpdatePicOnce=true;
				}
				}
				
			}
		}
		
		else{
		
			LoggedIN=false;
		
			// This request is issued on every frame the player is found signed out, and its
			// callback may run on a later frame.
			Social.localUser.Authenticate ((bool success) => {
				if (success) {
					
					string AuthToken = PlayGamesPlatform.Instance.GetToken();
					
					Debug.Log(string.IsNullOrEmpty(AuthToken) ? "No auth token received" : "Auth token received");

					
					PlayerName_Text.text=Social.localUser.userName;
					
					PlayerScoreBoard_Text.text=PlayerName_Text.text;
					
					
					Texture2D Get_Image=Social.localUser.image;
					// The image can still be null right after sign-in; the per-frame path sets it
					// once it arrives.
					if(Get_Image!=null){
					G_Play_Image.sprite=Sprite.Create(Get_Image, new Rect(0, 0, Get_Image.width, Get_Image.height), new Vector2(0.5f, 0.5f));
					G_Play_Image.gameObject.SetActive(true);
					G_Play_Image.color=Color.white;
					
					G_Play_Image3.sprite=G_Play_Image.sprite;
					}


			
					LoggedIN=true;
					
					// Authenticate does not sign in again; it rebuilds the platform instance with
					// saved games enabled and activates it.
					Authenticate();

					
					
				} else{

					LoggedIN=false;

				}
				
				
				
				
				
			});

		





		}
	
	
	}
	
	


	IEnumerator Get_Other_Player_Image(string Avatar_URL){

		// Downloads the image at Avatar_URL, puts it on both images and stores the URL under
		// MyUrl; setting once at the end makes the loop run a single pass.
		if (once == false) {
			while (!once) {
				if (once == false) {

					WWW www = new WWW (Avatar_URL);
					
					yield return www;
					
					MyAvatar = www.texture;
					www.Dispose();
					
					
					
					G_Play_Image.sprite = Sprite.Create (MyAvatar, new Rect (0, 0, MyAvatar.width, MyAvatar.height), new Vector2 (0.5f, 0.5f));
					G_Play_Image.gameObject.SetActive (true);
					G_Play_Image.color = Color.white;
					
					G_Play_Image3.sprite = G_Play_Image.sprite;

					ObscuredPrefs.SetString ("MyUrl", Avatar_URL);
					
					once = true;
					
				}
			}
		}

	}
	

	
	

	public void Authenticate(){
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
			.EnableSavedGames()
				.Build();


		PlayGamesPlatform.InitializeInstance(config);
		
		PlayGamesPlatform.Activate();
		

	}

	/// <summary>
	/// Only when the local user is not authenticated does this start a sign-in; success sets
	/// LoggedIN, shows the avatar and calls Authenticate, while failure leaves LoggedIN untouched.
	/// </summary>
	public void ReLogin(){


		PlayGamesPlatform.Activate ();
		


		if(!Social.localUser.authenticated){
			
			
			Social.localUser.Authenticate ((bool success) => {
				
				if (success) {
					
					LoggedIN=true;

					string AuthToken = PlayGamesPlatform.Instance.GetToken();
					
				
					
					Debug.Log(string.IsNullOrEmpty(AuthToken) ? "No auth token received" : "Auth token received");
					


					
					Texture2D Get_Image=Social.localUser.image;
					if(Get_Image!=null){
					G_Play_Image.sprite=Sprite.Create(Get_Image, new Rect(0, 0, Get_Image.width, Get_Image.height), new Vector2(0.5f, 0.5f));
					G_Play_Image.gameObject.SetActive(true);
					G_Play_Image.color=Color.white;
					
					G_Play_Image3.sprite=G_Play_Image.sprite;
					}
					
					
					Authenticate();
					
					
				} 

				
				
				
				
				
			});
			
			
			
			
			
		}

	}
}
