using UnityEngine;

public class AddPoints_Player2 : MonoBehaviour
{

    public GameObject GameLogicGO;

    public int Points;

    /// <summary>
    /// This does nothing when called, so Points is not applied here.
    /// </summary>
    public void AddPoints2(){

    }


}
