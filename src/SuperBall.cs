/*
 * Copies one ball's setup into ObscuredPrefs when CreateBall is called, so other code can read the
 * chosen ball back from those keys. It writes the name, texture name, Prezission, Speed and three
 * flags, and leaves every other field of this component out of storage.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SuperBall : MonoBehaviour {

    public string BallName;
    public int Price;
    public int Experience;
    public string TextureName;
    public int Prezission;
    public int Speed;
    public bool MultiplierBool;
    public float MultiplierF;
    public bool TimeBallBool;
    public bool BonusPointsBall;
    public Color32 ColorSafe;
    public bool WindBreaker;
    public bool StrongWindBreaker;
    public bool DoubleGold;
    public int SpecialBallInt;

    public void CreateBall () {
        ObscuredPrefs.SetString("BallName", BallName);
        ObscuredPrefs.SetString("BallTextureName", TextureName);
        ObscuredPrefs.SetInt("BallPrezission", Prezission);
        ObscuredPrefs.SetInt("BallSpeed", Speed);
        // Each flag is stored as an int, 1 for true and 0 for false, so readers must compare
        // against those numbers; both branches always write, so a value from an earlier ball is
        // overwritten.
        if(BonusPointsBall)
            ObscuredPrefs.SetInt("BonusBall", 1);
        else
            ObscuredPrefs.SetInt("BonusBall", 0);
        if(StrongWindBreaker)
            ObscuredPrefs.SetInt("StrongWindBreaker", 1);
        else
            ObscuredPrefs.SetInt("StrongWindBreaker", 0);
        if(DoubleGold)
            ObscuredPrefs.SetInt("DoubleGold", 1);
        else
            ObscuredPrefs.SetInt("DoubleGold", 0);
    }
}
