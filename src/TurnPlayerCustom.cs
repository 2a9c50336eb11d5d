using UnityEngine;

public class TurnPlayerCustom : MonoBehaviour {

    public GameObject PlayerGO;
    public GameObject PlayerPos;

    RectTransform UI_Element;
    private float realx;

    // Use this for initialization
    void Start () {

	}
    /// <summary>
    /// RotationV is a fraction of a full turn: 0.25 gives yaw 180 + 90 = 270. The X tilt stays
    /// fixed.
    /// </summary>
    public void Rotation(float RotationV)
    {
        PlayerGO.transform.eulerAngles = new Vector3(5.631531f, 180f + (RotationV*360f), 0);
    }

    // Update is called once per frame
    void Update () {
	}
}
