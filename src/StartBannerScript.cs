/*
 * On Start, fills the score, next-target and level texts with fixed starting values.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartBannerScript : MonoBehaviour 
{
	public Text Score_Text;
	public Text Next_Target_Text;
	public Text Level_Text;
	
	void Start () 
	{
		Score_Text.text = "1000";
		Next_Target_Text.text = "1250";
		Level_Text.text = "1";
	}
}
