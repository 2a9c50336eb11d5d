/*
 * Fills four high score labels from ObscuredPrefs when the scene starts. ChallangeScene picks
 * which key set is read: in a challenge scene the same four Text fields show the Barricade, Poles,
 * CardBord and Wall challenge scores instead of the Time Attack, Target, Arcade and Expert ones,
 * so field names match only the normal set.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class UIHighScore : MonoBehaviour
{
    public bool ChallangeScene;

    public Text TimeAttackHighScoreText;
    public Text TargetScoreHighScoreText;
    public Text ArcadeModeHighScoreText;
    public Text ExpertMode_HighScoreText;

    void Start()
    {
        if (ChallangeScene)
        {
            // Each score is read as an int and shown in plain decimal, e.g. 1250 as "1250".
            TimeAttackHighScoreText.text = ObscuredPrefs.GetInt("HighscoreBarricade").ToString();
            TargetScoreHighScoreText.text = ObscuredPrefs.GetInt("HighscorePolesChallenge").ToString();
            ArcadeModeHighScoreText.text = ObscuredPrefs.GetInt("HighscoreCardBordChallenge").ToString();
            ExpertMode_HighScoreText.text = ObscuredPrefs.GetInt("HighscoreWallChallenge").ToString();
        }
        else
        {
            TimeAttackHighScoreText.text = ObscuredPrefs.GetInt("HighscoreTimeAttack").ToString();
            TargetScoreHighScoreText.text = ObscuredPrefs.GetInt("HighscoreTargetMode").ToString();
            ArcadeModeHighScoreText.text = ObscuredPrefs.GetInt("HighscoreArcade").ToString();
            ExpertMode_HighScoreText.text = ObscuredPrefs.GetInt("HighscoreExpert").ToString();
        }
    }
}
