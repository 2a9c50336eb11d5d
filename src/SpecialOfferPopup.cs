/*
 * Shows one special-offer border at a time. SpecialOffersObscuredPrefs and SpecialOfferBorders are
 * parallel lists: an offer whose pref reads 0 counts as available, and its border goes into
 * NewAvaibleSpecialOfferBorders. StartSpecial and ReShowIt rebuild that list and show its first
 * entry, or hide the popup when the list is empty. SwapLeft and SwapRight then step SwipeInt
 * through the list with wrap-around. ReShowIt sets the SpecialOfferBorder pref to 1 when it shows
 * an offer, and quitting the application resets it to 0.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;


public class SpecialOfferPopup : MonoBehaviour 
{
    public GameObject BorderGameObject;

    public int PopupInt;

    public List<GameObject> SpecialOfferBorders = new List<GameObject>();
    public List<string> SpecialOffersObscuredPrefs = new List<string>();

    /// <summary>
    /// Holds 1, 2, ... n for the n available offers. Only its Count is read, to bound SwipeInt and
    /// to hide the arrow buttons.
    /// </summary>
    public List<int> AvaibleSpecialOffersID = new List<int>();
    public List<GameObject> NewAvaibleSpecialOfferBorders = new List<GameObject>();

    public GameObject BtnLeftGO;
    public GameObject BtnRightGO;

    public GameObject ALlSpecialOfferGOBorder;

    /// <summary>
    /// Index into NewAvaibleSpecialOfferBorders of the border now shown. It is reset to 0 on each
    /// rebuild.
    /// </summary>
    public int SwipeInt;

    /// <summary>
    /// Lists the offers whose pref is 0 and shows the first.
    /// </summary>
    public void StartSpecial()
    {
        NewAvaibleSpecialOfferBorders.Clear();
        AvaibleSpecialOffersID.Clear();
        PopupInt = 0;
        SwipeInt = 0;

        for(int Count = 0; Count < SpecialOffersObscuredPrefs.Count; Count++)
        {
            if(ObscuredPrefs.GetInt(SpecialOffersObscuredPrefs[Count]) == 0)
            {
                NewAvaibleSpecialOfferBorders.Add(SpecialOfferBorders[Count]);

                PopupInt ++;
                AvaibleSpecialOffersID.Add(PopupInt);
            }
        }

        // The first available border is shown only when PopupInt is positive, that is when the
        // rebuilt list is not empty.
        if(PopupInt > 0)
        {
            ALlSpecialOfferGOBorder.SetActive(true);
            NewAvaibleSpecialOfferBorders[0].SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

	void Start () 
	{
	    // Counts the available offers and deactivates the popup when there are none. The lists
	    // themselves are built only in StartSpecial and ReShowIt.
	    for(int Count = 0; Count < SpecialOffersObscuredPrefs.Count; Count++)
	    {
            if(ObscuredPrefs.GetInt(SpecialOffersObscuredPrefs[Count]) == 0)
            {
                PopupInt ++;
            }
	    }

	    if(PopupInt > 0)
	    {
	    }
	    else
	    {
	        gameObject.SetActive(false);
	    }
	}


    void OnApplicationQuit()
    {
        ObscuredPrefs.SetInt("SpecialOfferBorder", 0);
    }

    public void ReShowIt()
    {
        // Every border is hidden first, so only the one chosen below stays visible.
        for(int Count = 0; Count < SpecialOfferBorders.Count; Count++)
        {
            SpecialOfferBorders[Count].SetActive(false);
        }

        NewAvaibleSpecialOfferBorders.Clear();
        AvaibleSpecialOffersID.Clear();

        PopupInt = 0;
        SwipeInt = 0;

        for(int Count = 0; Count < SpecialOffersObscuredPrefs.Count; Count++)
        {
            if(ObscuredPrefs.GetInt(SpecialOffersObscuredPrefs[Count]) == 0)
            {
                NewAvaibleSpecialOfferBorders.Add(SpecialOfferBorders[Count]);

                PopupInt ++;
                AvaibleSpecialOffersID.Add(PopupInt);
            }
        }

        if(PopupInt > 0)
        {
            int Border = ObscuredPrefs.GetInt("SpecialOfferBorder");
            NewAvaibleSpecialOfferBorders[0].SetActive(true);
            ObscuredPrefs.SetInt("SpecialOfferBorder", 1);
        }
        else
        {
            BorderGameObject.SetActive(false);
            gameObject.SetActive(false);
        }

        // With one offer or none there is nothing to page through, so both arrow buttons are
        // hidden.
        if(AvaibleSpecialOffersID.Count <= 1)
	    {
	        BtnLeftGO.SetActive(false);
	        BtnRightGO.SetActive(false);
	    }

        if(AvaibleSpecialOffersID.Count == 0)
        {
            ALlSpecialOfferGOBorder.SetActive(false);
        }
    }

    public void SwapRight()
    {
        // With one offer or none, the selection stays unchanged.
        if(AvaibleSpecialOffersID.Count <= 1)
        {
            
        }
        else
        {
            // Wraps forward: with 3 offers, SwipeInt 2 becomes 0.
            SwipeInt += 1;

            if(SwipeInt > (AvaibleSpecialOffersID.Count - 1 ))
            {
                SwipeInt = 0;
            }

            for(int Count = 0; Count < NewAvaibleSpecialOfferBorders.Count; Count++)
            {
                NewAvaibleSpecialOfferBorders[Count].SetActive(false);
            }

            NewAvaibleSpecialOfferBorders[SwipeInt].SetActive(true);
        }
    }

    public void SwapLeft()
    {
        if(AvaibleSpecialOffersID.Count <= 1)
        {
            
        }
        else
        {
            // Wraps backward: with 3 offers, SwipeInt 0 becomes 2.
            SwipeInt -= 1;

            if(SwipeInt < 0)
            {
                SwipeInt = AvaibleSpecialOffersID.Count - 1;
            }

            for(int Count = 0; Count < NewAvaibleSpecialOfferBorders.Count; Count++)
            {
                NewAvaibleSpecialOfferBorders[Count].SetActive(false);
            }

            NewAvaibleSpecialOfferBorders[SwipeInt].SetActive(true);
        }
    }
}
