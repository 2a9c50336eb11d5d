/*
 * Holds a fighter's skin, name, accuracy and power values, with no logic of its own.
 */
using UnityEngine;

public class SpecialFighter : MonoBehaviour 
{
    public int SkinInt;
    public string SpecialName;
    public int Accuracy;
    public int Power;
}
