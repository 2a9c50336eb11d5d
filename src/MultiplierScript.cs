/*
 * Shows a moving multiplier target and awards a bonus when an object on layer 10 enters its
 * trigger. CreateRandomMultiplier picks an animation and a tier, kept in TargetCounter as 0, 1 or
 * 2, with a matching sprite and tint. OnTriggerEnter later uses that tier to pick the particle
 * prefab and set Start_script.ExtraPoint to 2, 5 or 10, then hides the target. In wood-wall mode
 * the tier is always 1.
 */
using UnityEngine;

public class MultiplierScript : MonoBehaviour {

    public StartScript Start_script;
	public int TargetCounter;
	public GameObject Movable_TargetGO;
	public Sprite[] SpriteTargets;
	public GameObject SoundGO;
	public GameObject[] ParticleGO,SmallParticleGO;
	public SpriteRenderer TargetSpriteGO;
	public Material MatGO;
	public bool WoodWallTargetBool;
	private GameObject InstantiateGO;
	public bool TutorialBool;
    public StartScript StartScript;
	
	public void CreateRandomMultiplier() {
        if (!WoodWallTargetBool)
        {
            // Removes the particle object spawned by the previous hit before the target is shown
            // again.
            Destroy(InstantiateGO);
            Movable_TargetGO.SetActive(true);
             
            // Integer Random.Range excludes the maximum, so the clip is one of Animation1 to
            // Animation14.
            int MultipliertRandomAniamtion = Random.Range(1, 15);
            Movable_TargetGO.GetComponent<Animator>().Play("Animation" + MultipliertRandomAniamtion);

            // The value runs from 0 to 9999. Up to 6000 gives tier 0 (about 60%), 6001 to 9000
            // gives tier 1 (30%), and above 9000 gives tier 2 (about 10%). For example, 7500 gives
            // tier 1.
            int MultiButtonSpawnRand = Random.Range(0, 10000);
            if (MultiButtonSpawnRand <= 6000)
            {
                TargetCounter = 0;
            }
            if (MultiButtonSpawnRand > 6000 && MultiButtonSpawnRand <= 9000)
            {
                TargetCounter = 1;
            }
            if (MultiButtonSpawnRand > 9000)
            {
                TargetCounter = 2;
            }

            // SpriteTargets needs at least three entries, indexed by tier; the sprite and the
            // material share each tier's tint.
            TargetSpriteGO.sprite = SpriteTargets[TargetCounter];

            if (TargetCounter == 0)
            {
                TargetSpriteGO.color = new Color(1f, 0.7254902f, 0f);
                MatGO.color = new Color(1f, 0.7254902f, 0f);
            }
            if (TargetCounter == 1)
            {
                TargetSpriteGO.color = new Color(1f, 0.4745098f, 0f);
                MatGO.color = new Color(1f, 0.4745098f, 0f);
            }
            if (TargetCounter == 2)
            {
                TargetSpriteGO.color = new Color(1f, 0f, 0f);
                MatGO.color = new Color(1f, 0f, 0f);
            }
        }
        else {
            TargetCounter=1;
            TargetSpriteGO.color = new Color(1f, 0.4745098f, 0f);
            MatGO.color = new Color(1f, 0.4745098f, 0f);
            TargetSpriteGO.sprite = SpriteTargets[TargetCounter];
        }
    }
	

	private void OnTriggerEnter(Collider other) {
		if(other.gameObject.layer==10) {
            if (TutorialBool) {
                // The tutorial flag goes through the separate StartScript reference, not
                // Start_script.
                StartScript.CornerHittedBool=true;
            }

			// ParticleGO needs one entry per tier. The instance is kept in InstantiateGO so the
			// next CreateRandomMultiplier destroys it.
			InstantiateGO= Instantiate(ParticleGO[TargetCounter], transform.position,ParticleGO[TargetCounter].transform.rotation);
			InstantiateGO.GetComponent<ParticleSystem>().Play();
            if (!WoodWallTargetBool)
            {
                if (TargetCounter == 0)
                {
                    Start_script.ExtraPoint = 2;
                }
                if (TargetCounter == 1)
                {
                    Start_script.ExtraPoint = 5;
                }
                if (TargetCounter == 2)
                {
                    Start_script.ExtraPoint = 10;
                }
            }
            else
            {
                // Wood-wall targets award only for tier 1, which is the tier
                // CreateRandomMultiplier fixes in that mode.
                if (TargetCounter == 1)
                {
                    Start_script.ExtraPoint = 5;
                }
            }
            SoundGO.GetComponent<PlaySingleSound>().PlaySound();
            Movable_TargetGO.gameObject.SetActive(false);
        }
	}
}
