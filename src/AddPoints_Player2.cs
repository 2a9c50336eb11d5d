using UnityEngine;

public class AddPoints_Player2 : MonoBehaviour
{

    public GameObject GameLogicGO;

    public int Points;

    /// <summary>
    /// Adds Points to player 2's score: the round's text and the online board's total.
    /// </summary>
    public void AddPoints2(){
        StartScript Round = GameLogicGO.GetComponent<StartScript>();
        MultiPlayer_winBoard Board = Round.WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>();
        Board.TotalScoreInt_Player22 += Points;
        Round.Player2_Score_Text.text = Board.TotalScoreInt_Player22.ToString();
        Points = 0;
    }


}
