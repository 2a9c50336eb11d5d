/*
 * Hides the line object once the ball's z position falls below the line's; nothing here shows it
 * again.
 */
using UnityEngine;


public class CheckBall : MonoBehaviour
{
    public GameObject BallGO;
    public GameObject LineGO;
    public GameObject TargetGO;
	
	void Update ()
    {

        if (BallGO.transform.position.z < LineGO.transform.position.z)
        {
            LineGO.SetActive(false);
        }

    }
}
