/*
 * Applies the texture Skins/Skin N from Resources to the second material's _DiffuseBase slot, with
 * N read from the Skins pref. The left and right methods step N through 0 to 9 with wraparound and
 * save it before swapping.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BodySkinCustom : MonoBehaviour 
{
	public GameObject 		PlayerMesh;
	public GameObject		PlayerGO;

	public int 		SkinsCounter;

	void Start () 
	{
		SkinsCounter = ObscuredPrefs.GetInt("Skins");
		
		Texture TextureObje = Resources.Load("Skins/Skin " + SkinsCounter.ToString()) as Texture;
		PlayerMesh.GetComponent<Renderer>().materials[1].SetTexture("_DiffuseBase",  TextureObje );
	}

	public void SkinSwapLeft()
	{
		// Stepping left from 0 wraps to 9, so the textures Skin 0 to Skin 9 are expected in
		// Resources.
		SkinsCounter--;
		if(SkinsCounter < 0)
			SkinsCounter = 9;
		
		ObscuredPrefs.SetInt("Skins",  SkinsCounter);
		Texture TextureObje = Resources.Load("Skins/Skin " + SkinsCounter.ToString()) as Texture;
		PlayerMesh.GetComponent<Renderer>().materials[1].SetTexture("_DiffuseBase",  TextureObje );
		
	}
	
	public void SkinSwapRight()
	{
		SkinsCounter++;
		if(SkinsCounter > 9)
			SkinsCounter = 0;
		
		ObscuredPrefs.SetInt("Skins",  SkinsCounter);
		Texture TextureObje = Resources.Load("Skins/Skin " + SkinsCounter.ToString()) as Texture;
		PlayerMesh.GetComponent<Renderer>().materials[1].SetTexture("_DiffuseBase",  TextureObje );
	}
}
