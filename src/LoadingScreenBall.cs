/*
 * On start, applies the player's chosen ball texture to a shared material.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


public class LoadingScreenBall : MonoBehaviour {

	public int YourBallInt;
	public Material ChangeBallMaterial;
	
	
	public List<GameObject> AllAvaibleBalls=new List<GameObject>();
	
	void Start () {
		
		YourBallInt=ObscuredPrefs.GetInt("YourCurrentBall");
		
		// YourCurrentBall indexes AllAvaibleBalls, so the index must lie within the list; the
		// texture is looked up by that ball's TextureName under Resources/Balls.
		ChangeBallMaterial.SetTexture ("_MainTex", Resources.Load("Balls/"+AllAvaibleBalls[YourBallInt].GetComponent<SuperBall>().TextureName) as Texture);
		
	}
	
	
}
