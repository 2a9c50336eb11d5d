using UnityEngine;

/// <summary>
/// A team kit's data, on each team prefab (Cloth/Item0 to Cloth/Item23): the kit's texture name,
/// the team's flag and name, its price and the accuracy, power and multiplier it adds.
/// </summary>
public class ClothScript : MonoBehaviour {

	public string ClothName;
	public string FlagName;
	public int Price;
	public int Accuracy;
	public int Power;
	public int ExtraMultiplier;
}
