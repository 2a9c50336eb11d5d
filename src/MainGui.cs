/*
 * Signs the player in to Google Play Games, shows their avatar, and reports achievements and
 * leaderboard scores from values stored in ObscuredPrefs. Awake activates the platform and, when
 * an avatar URL was saved on an earlier run, starts downloading it. For the first 1.5 seconds
 * Update checks sign-in and copies the result into LoggedIN, the login button and
 * LoadLevel.Connected_Bool; TryLogin and Login2 do similar work on request. The shared once flag
 * is set when an avatar is shown or TryLogin succeeds, and it stops any later avatar download.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UnityEngine.SocialPlatforms.GameCenter;
using GooglePlayGames.BasicApi;
using CodeStage.AntiCheat.ObscuredTypes;



public class MainGui : MonoBehaviour {
	
	private const float FontSizeMult   = 0.05f;
	public bool MultiPlayer_Scene;
	public Image G_Play_Image;
	public GameObject LoginBtnGO;
	public GameObject LoadLeveGO;
	/// <summary>
	/// Set on the first CheckAllAchievments call made while logged in, so the achievement reports
	/// run at most once per MainGui instance.
	/// </summary>
	private bool checkOnce;
	private bool UpdatePicOnce;
	/// <summary>
	/// True after an avatar has been shown or TryLogin succeeded; the URL download paths in Update
	/// and Get_Other_Player_Image check it first.
	/// </summary>
	private bool once;
	private string Avatar_URL;
	public Text InfoText1;
	public Text InfoText2;
	public Text InfoText3;
	/// <summary>
	/// Seconds since this component began updating; Update polls sign-in only while this is under
	/// 1.5.
	/// </summary>
	private float TimerF;

	private Texture2D MyAvatar;

	public bool LoggedIN;
	private bool ShowLeaderBordBool;
	
	private void Awake () {
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		GooglePlayGames.PlayGamesPlatform.Activate ();
		var MyUrl = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("MyUrl");
		// Skips the download when nothing has been saved under MyUrl yet, as on a first launch.
		if(MyUrl!=string.Empty && MyUrl!=null) {
			StartCoroutine(Get_Other_Player_Image(MyUrl));
		}
	}
	/// <summary>
	/// Each counted achievement is reported only when its stat reaches a threshold and its own flag
	/// key, named after the achievement ID, is still 0. The flag is set to 1 and AllAchievements is
	/// incremented only inside a successful callback, so a failed report leaves the flag at 0 and
	/// another MainGui instance can try it again.
	/// </summary>
	void CheckAllAchievments() {
		if(LoggedIN && !checkOnce) {
			checkOnce=true;
			InfoText3.text="Show Archievements";
			int HighscoreTimeAttack = ObscuredPrefs.GetInt("HighscoreTimeAttack");
			// Time attack has three tiers at 50000, 100000 and 200000; a score of 120000 passes
			// the first two checks and reports both on the same call.
			if(HighscoreTimeAttack>=50000 && ObscuredPrefs.GetInt("CgkIuMSRsLUFEAIQAQ")==0) {
				Social.ReportProgress("CgkIuMSRsLUFEAIQAQ", 100.0f, (bool success2) => {
					if(success2) {
						ObscuredPrefs.SetInt("CgkIuMSRsLUFEAIQAQ",1);
						var AllAchievements = ObscuredPrefs.GetInt("AllAchievements");
						AllAchievements++;
						ObscuredPrefs.SetInt("AllAchievements", AllAchievements);
						
					}
				});
			}
			if(HighscoreTimeAttack>=100000 && ObscuredPrefs.GetInt("CgkIuMSRsLUFEAIQAg")==0) {
				Social.ReportProgress("CgkIuMSRsLUFEAIQAg", 100.0f, (bool success2) => {
					if(success2) {
						ObscuredPrefs.SetInt("CgkIuMSRsLUFEAIQAg",1);
						var AllAchievements = ObscuredPrefs.GetInt("AllAchievements");
						AllAchievements++;
						ObscuredPrefs.SetInt("AllAchievements", AllAchievements);
					}
				});
			}
			if(HighscoreTimeAttack>=200000 && ObscuredPrefs.GetInt("CgkIuMSRsLUFEAIQAw")==0) {
				Social.ReportProgress("CgkIuMSRsLUFEAIQAw", 100.0f, (bool success2) => {
					if(success2) {
						ObscuredPrefs.SetInt("CgkIuMSRsLUFEAIQAw",1);
						var AllAchievements = ObscuredPrefs.GetInt("AllAchievements");
						AllAchievements++;
						ObscuredPrefs.SetInt("AllAchievements", AllAchievements);
					}
				});
			}
			// Target mode stage tiers at 50 and 75.
			var TargetScoreStage =ObscuredPrefs.GetInt("TargetScoreStage");
			if(TargetScoreStage >= 50 && ObscuredPrefs.GetInt("CgkIuMSRsLUFEAIQBA")==0) {
				Social.ReportProgress("CgkIuMSRsLUFEAIQBA", 100.0f, (bool success2) => {
					if(success2) {
						ObscuredPrefs.SetInt("CgkIuMSRsLUFEAIQBA",1);
						var AllAchievements = ObscuredPrefs.GetInt("AllAchievements");
						AllAchievements++;
						ObscuredPrefs.SetInt("AllAchievements", AllAchievements);
					}
				});
			}
			if(TargetScoreStage >= 75 && ObscuredPrefs.GetInt("CgkIuMSRsLUFEAIQBQ")==0) {
				Social.ReportProgress("CgkIuMSRsLUFEAIQBQ", 100.0f, (bool success2) => {
					if(success2) {
						ObscuredPrefs.SetInt("CgkIuMSRsLUFEAIQBQ",1);
						var AllAchievements = ObscuredPrefs.GetInt("AllAchievements");
						AllAchievements++;
						ObscuredPrefs.SetInt("AllAchievements", AllAchievements);
					}
				});
			}
			// FinishedTargetMode must be exactly 1; any other value skips this report.
			var FinishedTargetMode = ObscuredPrefs.GetInt("FinishedTargetMode");
			if(FinishedTargetMode==1 && ObscuredPrefs.GetInt("CgkIuMSRsLUFEAIQBg")==0) {
				Social.ReportProgress("CgkIuMSRsLUFEAIQBg", 100.0f, (bool success2) => {
					if(success2) {
						ObscuredPrefs.SetInt("CgkIuMSRsLUFEAIQBg",1);
						var AllAchievements = ObscuredPrefs.GetInt("AllAchievements");
						AllAchievements++;
						ObscuredPrefs.SetInt("AllAchievements", AllAchievements);
					}
				});
			}
			// Arcade uses the same three tiers as time attack.
			var HighscoreArcade =ObscuredPrefs.GetInt("HighscoreArcade");
			if(HighscoreArcade>=50000 && ObscuredPrefs.GetInt("CgkIuMSRsLUFEAIQBw")==0) {
				Social.ReportProgress("CgkIuMSRsLUFEAIQBw", 100.0f, (bool success2) => {
					if(success2) {
						ObscuredPrefs.SetInt("CgkIuMSRsLUFEAIQBw",1);
						var AllAchievements = ObscuredPrefs.GetInt("AllAchievements");
						AllAchievements++;
						ObscuredPrefs.SetInt("AllAchievements", AllAchievements);
					}
				});
			}
			if(HighscoreArcade>=100000 && ObscuredPrefs.GetInt("CgkIuMSRsLUFEAIQCA")==0) {
				Social.ReportProgress("CgkIuMSRsLUFEAIQCA", 100.0f, (bool success2) => {
					if(success2) {
						ObscuredPrefs.SetInt("CgkIuMSRsLUFEAIQCA",1);
						var AllAchievements = ObscuredPrefs.GetInt("AllAchievements");
						AllAchievements++;
						ObscuredPrefs.SetInt("AllAchievements", AllAchievements);
					}
				});
			}
			if(HighscoreArcade>=200000 && ObscuredPrefs.GetInt("CgkIuMSRsLUFEAIQCQ")==0) {
				Social.ReportProgress("CgkIuMSRsLUFEAIQCQ", 100.0f, (bool success2) => {
					if(success2) {
						ObscuredPrefs.SetInt("CgkIuMSRsLUFEAIQCQ",1);
						var AllAchievements = ObscuredPrefs.GetInt("AllAchievements");
						AllAchievements++;
						ObscuredPrefs.SetInt("AllAchievements", AllAchievements);
					}
				});
			}
			// Expert tiers are lower: 10000, 25000 and 50000.
			var  HighscoreExpert =ObscuredPrefs.GetInt("HighscoreExpert");
			if(HighscoreExpert >= 10000 && ObscuredPrefs.GetInt("CgkIuMSRsLUFEAIQCg")==0) {
				Social.ReportProgress("CgkIuMSRsLUFEAIQCg", 100.0f, (bool success2) => {
					if(success2) {
						ObscuredPrefs.SetInt("CgkIuMSRsLUFEAIQCg",1);
						var AllAchievements = ObscuredPrefs.GetInt("AllAchievements");
						AllAchievements++;
						ObscuredPrefs.SetInt("AllAchievements", AllAchievements);
					}
				});
			}
			if(HighscoreExpert >= 25000 && ObscuredPrefs.GetInt("CgkIuMSRsLUFEAIQCw")==0) {
				Social.ReportProgress("CgkIuMSRsLUFEAIQCw", 100.0f, (bool success2) => {
					if(success2) {
						ObscuredPrefs.SetInt("CgkIuMSRsLUFEAIQCw",1);
						var AllAchievements = ObscuredPrefs.GetInt("AllAchievements");
						AllAchievements++;
						ObscuredPrefs.SetInt("AllAchievements", AllAchievements);
					}
				});
			}
			if(HighscoreExpert >= 50000 && ObscuredPrefs.GetInt("CgkIuMSRsLUFEAIQDA")==0) {
				Social.ReportProgress("CgkIuMSRsLUFEAIQDA", 100.0f, (bool success2) => {
					if(success2) {
						ObscuredPrefs.SetInt("CgkIuMSRsLUFEAIQDA",1);
						var AllAchievements = ObscuredPrefs.GetInt("AllAchievements");
						AllAchievements++;
						ObscuredPrefs.SetInt("AllAchievements", AllAchievements);
					}
				});
			}
			// The two remaining reports do not increment "AllAchievements", so they never count
			// toward the threshold of 12.
			if(ObscuredPrefs.GetInt("WonChampionchip")==1) {
				Social.ReportProgress("CgkIuMSRsLUFEAIQDQ", 100.0f, (bool success2) => {
					if(success2) {
						ObscuredPrefs.SetInt("CgkIuMSRsLUFEAIQDQ",1);
					}
				});
			}
			// Twelve counted reports appear above, so this needs all of them. It reads only
			// increments already stored when this line runs.
			if(ObscuredPrefs.GetInt("AllAchievements")>=12) {
				Social.ReportProgress("CgkIuMSRsLUFEAIQDg", 100.0f, (bool success2) => {
					if(success2) {
						ObscuredPrefs.SetInt("CgkIuMSRsLUFEAIQDg",1);
					}
				});
			}
		}
	}
	
	/// <summary>
	/// On success, shows the platform profile image if there is one and sets once, which stops the
	/// URL-based avatar download. On failure, it activates the platform again, shows the login
	/// button and makes the avatar image fully transparent.
	/// </summary>
	void TryLogin() {
		Social.localUser.Authenticate((bool success) => {
			if(success) {
				var PlayImage = Social.localUser.image;
				if(PlayImage!=null) {
				G_Play_Image.sprite=Sprite.Create(PlayImage,new Rect(0,0,PlayImage.width,PlayImage.height),new Vector2(0.5f, 0.5f));
				G_Play_Image.gameObject.SetActive(true);
				G_Play_Image.color =Color.white;
				}
				LoggedIN =true;
				once=true;
				LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool=true;
				Authenticate ();
			} else {
				GooglePlayGames.PlayGamesPlatform.Activate();
				LoginBtnGO.SetActive(true);
				LoggedIN=false;
				once=false;
				LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool=false;
				G_Play_Image.color = new Color(1f,1f,1f,0f);
			}
		});
	}
	public void SignOut() {
		GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
	}
	public void SignInt() {
		GooglePlayGames.PlayGamesPlatform.Activate();
	}
	/// <summary>
	/// Outside the first 1.5 seconds nothing here runs. Inside that window, each frame without an
	/// authenticated user starts another Authenticate request.
	/// </summary>
	void Update() {
		TimerF+=Time.deltaTime;
		if(TimerF<1.5f) {
			if (!GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated) {
				GooglePlayGames.PlayGamesPlatform.Instance.localUser.Authenticate ((bool success) => {
					if (success) {
						// once is still false when no avatar has been shown yet, so the image URL
						// is fetched and downloaded.
						if(!once) {
							var Avatar_URL= GooglePlayGames.PlayGamesPlatform.Instance.GetUserImageUrl();
							if(Avatar_URL!=string.Empty && Avatar_URL!=null) {
								StartCoroutine(Get_Other_Player_Image(Avatar_URL));
							}
						}
						LoggedIN =true;
						LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool=true;
						LoginBtnGO.SetActive(false);
					} else {
						LoggedIN =false;
						LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool=false;
						LoginBtnGO.SetActive(true);
					}
				});
			} else {
				// Already authenticated: the UI flags are set at once, without waiting for a
				// callback.
				LoggedIN =true;
				LoginBtnGO.SetActive(false);
				LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool=true;
				if(!once) {
					var Avatar_URL= GooglePlayGames.PlayGamesPlatform.Instance.GetUserImageUrl();
					if(Avatar_URL!=string.Empty && Avatar_URL!=null) {
						StartCoroutine(Get_Other_Player_Image(Avatar_URL));
					}
				}
			}
		}
	}

	/// <summary>
	/// Downloads the image with WWW and turns the texture into a sprite with a centred pivot for
	/// G_Play_Image. It saves the URL under MyUrl so Awake can reuse it on the next launch, then
	/// sets once.
	/// </summary>
	IEnumerator Get_Other_Player_Image (string Avatar_URL) {
		if(!once) {
			while(!once) {
				if(!once) {
					WWW www = new WWW(Avatar_URL);
					yield return www;
					MyAvatar =www.texture;
					www.Dispose();
					G_Play_Image.sprite=Sprite.Create(MyAvatar,new Rect(0,0,MyAvatar.width,MyAvatar.height),new Vector2(0.5f, 0.5f));
					G_Play_Image.gameObject.SetActive(true);
					G_Play_Image.color=Color.white;
					ObscuredPrefs.SetString("MyUrl",Avatar_URL);
					once=true;
				}
			}
		}
	}
		
		
	/// <summary>
	/// Runs the one-time achievement check before the UI opens, so pending reports are sent on the
	/// first visit.
	/// </summary>
	public void ShowAchivements() {
		CheckAllAchievments();
		if(LoggedIN) {
			Social.ShowAchievementsUI ();
		}
	}
	/// <summary>
	/// All five scores are submitted on every call, whatever LoggedIN is; only opening the UI
	/// depends on it.
	/// </summary>
	public void ShowLeaderBoard() {
		Social.ReportScore(ObscuredPrefs.GetInt("HighscoreTimeAttack"),"CgkIuMSRsLUFEAIQEA",(bool success2) => {});
		Social.ReportScore(ObscuredPrefs.GetInt("HighscoreTargetMode"),"CgkIuMSRsLUFEAIQEQ",(bool success3) => {});
		Social.ReportScore(ObscuredPrefs.GetInt("HighscoreArcade"),"CgkIuMSRsLUFEAIQEg",(bool success4) => {});
		Social.ReportScore(ObscuredPrefs.GetInt("HighscoreExpert"),"CgkIuMSRsLUFEAIQEw",(bool success5) => {});
		var MultiPlayerWins = ObscuredPrefs.GetInt("MultiPlayerWins");
		// Wins are multiplied by 50 before reporting; for example, 7 wins submit 350.
		MultiPlayerWins*=50;
		Social.ReportScore(MultiPlayerWins,"CgkIuMSRsLUFEAIQDw",(bool success6) => {});
		if(LoggedIN) {
			Social.ShowLeaderboardUI();
		}
	}
	
	public void Authenticate () {
		
	}
	/// <summary>
	/// Tries sign-in only when the platform reports no authenticated user. Unlike TryLogin, it
	/// leaves once, the login button and LoggedIN unchanged on failure.
	/// </summary>
	public void Login2() {
		GooglePlayGames.PlayGamesPlatform.Activate();
		if (!GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()) {
			Social.localUser.Authenticate((bool success) => {
				if(success) {
					var PlayImage = Social.localUser.image;
					if(PlayImage!=null) {
					G_Play_Image.sprite=Sprite.Create(PlayImage,new Rect(0,0,PlayImage.width,PlayImage.height),new Vector2(0.5f, 0.5f));
					G_Play_Image.gameObject.SetActive(true);
					G_Play_Image.color =Color.white;
					}
					
					Authenticate ();
					LoggedIN =true;
					LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool=true;
				} else {
					LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool=false;
					G_Play_Image.color = new Color(1f,1f,1f,0f);
				}
			});
		}
	}
}
