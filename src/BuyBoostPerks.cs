/*
 * Holds a price and a boost count, set per instance in the Inspector.
 */
using UnityEngine;

public class BuyBoostPerks : MonoBehaviour {

	public int Prices;
	public int Boosts;
}
