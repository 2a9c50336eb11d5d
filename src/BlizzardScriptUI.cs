/*
 * Plays a 32-frame texture animation on a UI material by swapping its main texture.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BlizzardScriptUI : MonoBehaviour {

	public Texture[] BlizzardTexture;
	public Image BlizTexture2;
	
	private int CounterInt;
	private float Timer;
	public Material UiMaterial;
	public bool BigEffectBool;
	public AudioClip LightningBoltSound;
	
	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start () {
	}

	/// <summary>
	/// Update is called once per frame
	/// </summary>
	void Update () {
		if(CounterInt<32)
		{
			Timer  +=Time.deltaTime;
			// About every 0.05 s the next frame is assigned. CounterInt is never reset here, so
			// after frame 31 Update stops changing the texture, and BlizzardTexture needs at least
			// 32 entries.
			if(Timer>0.05f)
			{
				UiMaterial.mainTexture = BlizzardTexture[CounterInt];
				Timer =0;
				CounterInt++;
			}
		}
	}

	/// <summary>
	/// Turns BlizzardFX on.
	/// </summary>
	public void BlizzardFunc()
	{
		gameObject.SetActive(true);
		StartCoroutine(Diashow());
	}
	public void PlayLightingBoltSound()
	{
		gameObject.GetComponent<AudioSource>().clip= LightningBoltSound;
		gameObject.GetComponent<AudioSource>().Play();
	}
	IEnumerator Diashow()
	{
		yield return new WaitForSeconds(0.05f);
		UiMaterial.mainTexture =BlizzardTexture[CounterInt];
	}
}
