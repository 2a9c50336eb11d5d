/*
 * Dresses the player's team meshes in their country's cloth texture and stages the end-of-match
 * celebration scene.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes; 

public class CelebrationScript : MonoBehaviour {

	public GameObject CelebrationGuys;
	public GameObject[] MyTeamMeshes;
	public GameObject[] AllTeamsItems;
	public Animator[] CelebrationAnimators;
	public GameObject[] Particles;
	public GameObject MyPlayerGO;
	public GameObject[] AllCams;
	public GameObject CelebrationCamGO;
	public GameObject ChampionStandGO;
	// Use this for initialization
	void Start () {

		// The stored YourCountry value indexes AllTeamsItems. The texture is loaded from Resources
		// under Cloth/ plus that team's ClothName, and only the first material of each mesh
		// receives it.
		Texture Clothing =  Resources.Load("Cloth/"+AllTeamsItems[ObscuredPrefs.GetInt("YourCountry")].GetComponent<ClothScript>().ClothName) as Texture;
		for(int i=0; i < MyTeamMeshes.Length; i++)
		{
			MyTeamMeshes[i].GetComponent<Renderer>().materials[0].SetTexture("_MainTex", Clothing);
		}
	}

	IEnumerator GoCam()
	{
		yield return new WaitForSeconds(1);
		StartCelebration();
	}

	
	public void StartCelebration()
	{
		MyPlayerGO.transform.localPosition = new Vector3(MyPlayerGO.transform.localPosition.x, 0.559f, MyPlayerGO.transform.localPosition.z);
		CelebrationGuys.SetActive(true);
		ChampionStandGO.SetActive(true);
		// Six animators are addressed by fixed index, so CelebrationAnimators needs at least six
		// entries.
		CelebrationAnimators[0].Play("3");
		CelebrationAnimators[1].Play("2");
		CelebrationAnimators[2].Play("3");
		CelebrationAnimators[3].Play("4");
		CelebrationAnimators[4].Play("5");
		CelebrationAnimators[5].Play("4");
		for(int i=0; i < Particles.Length; i++)
		{
			Particles[i].SetActive(true);
			Particles [i].GetComponent<Animator> ().Play ("PFlowBaker_Baked_01");
		}
		MyPlayerGO.GetComponent<Animator>().Play("VictoryJump2");
		// Every camera in AllCams is switched off before the celebration camera is enabled, so it
		// is the only one of them left active.
		for(int i=0; i < AllCams.Length; i++)
		{
			AllCams[i].SetActive(false);
		}
		CelebrationCamGO.SetActive(true);
	}
}
