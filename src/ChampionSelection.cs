/*
 * Drives a carousel of selectable entries. Swiping moves a wrapping index through
 * AllAvaibleCountrys, redraws the stats, price and flag sprite, and saves the index under
 * "YourCountry". Ownership is stored in ObscuredPrefs as "<ClothName>Store" = 1 and mirrored in
 * the AvaibleCountrys list; an entry missing from that list shows the unlock border and buy
 * button. BuyCurrentClub spends "Gold", marks the entry owned, rebuilds the list and redraws.
 * StartChampionChip treats UnlockBorder as the locked flag, so it relies on a swipe having set it.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;


public class ChampionSelection : MonoBehaviour
{
    public Text MultiPlier_Text;
    public Text Power_Text;
    public Text Accuracy_Text;
    public Text CountryName_Text;
    public Image CountryImage;
    public Text Country_Price_Text;

    public GameObject SecondSoundGO;

    /// <summary>
    /// Index of the shown entry in AllAvaibleCountrys, loaded from and written back to
    /// "YourCountry".
    /// </summary>
    int CountryCounterInt;

    public GameObject UnlockBorder;
    public GameObject GoldPrizeBorder;
    public Text GoldPrizeText;
    public GameObject BuyNowBtn;

    public GameObject GOldGO;

    public GameObject NotEnougGold;

    /// <summary>
    /// Every selectable entry, each read through its ClothScript; it needs at least one entry,
    /// since each refresh indexes it.
    /// </summary>
    public List<GameObject> AllAvaibleCountrys = new List<GameObject>();
    /// <summary>
    /// Entries whose store flag is 1, rebuilt in Start and after a purchase; membership here
    /// decides locked or unlocked.
    /// </summary>
    public List<GameObject> AvaibleCountrys = new List<GameObject>();

    void Start()
    {
        // These three store flags are forced to 1 on every start, so those entries count as owned
        // whatever was saved.
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Cloth0Store", 1);
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Cloth13Store", 1);
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Cloth15Store", 1);

        CountryCounterInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("YourCountry");

        // An entry counts as owned only when the pref named ClothName + "Store" is 1; list order
        // follows AllAvaibleCountrys.
        for (int i = 0; i < AllAvaibleCountrys.Count; i++)
        {       
            if(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(AllAvaibleCountrys[i].GetComponent<ClothScript>().ClothName + "Store") == 1)
            {
                AvaibleCountrys.Add(AllAvaibleCountrys[i]);
            }
        }

        // A left swipe then a right swipe lands back on the saved index while running the full
        // redraw, e.g. saved 0 goes to Count-1 and wraps back to 0.
        SwipeLeft();
        SwipeRight();
    }

    public void StartChampionChip()
    {
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("StartedChampionChip", 1);
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("CalcLooseOnce", 1);
        // A visible UnlockBorder means the shown entry is locked, so only the sound plays and no
        // scene loads; both prefs above are set either way.
        if (UnlockBorder.activeSelf == true)
        {
            GetComponent<PlaySingleSound>().PlaySound();
        }
        if (UnlockBorder.activeSelf == false)
        {
            SecondSoundGO.GetComponent<PlaySingleSound>().PlaySound();
            GetComponent<LoadLevel>().LoadLevelFunc("Challange");
        }
    }

    public void SwipeLeft()
    {
        // Cleared first; the ownership check below turns it on again for a locked entry.
        UnlockBorder.SetActive(false);

        CountryCounterInt -= 1;
        // Wraps from the first entry to the last, e.g. with 5 entries index -1 becomes 4.
        if (CountryCounterInt < 0)
        {
            CountryCounterInt = AllAvaibleCountrys.Count - 1;
        }

        #region Multi Calc
        // The shown multiplier is the saved perk count for this flag plus the entry's
        // ExtraMultiplier plus "UsedBoosts", e.g. 2 + 1 + 3 shows 6.
        int CalculatedInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Perks" + AllAvaibleCountrys[CountryCounterInt].GetComponent<ClothScript>().FlagName);
        CalculatedInt += AllAvaibleCountrys[CountryCounterInt].GetComponent<ClothScript>().ExtraMultiplier;

        CalculatedInt += CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("UsedBoosts");

        MultiPlier_Text.text = CalculatedInt.ToString("0.");
        #endregion

        Power_Text.text = AllAvaibleCountrys[CountryCounterInt].GetComponent<ClothScript>().Power.ToString("0.") + "%";
        Accuracy_Text.text = AllAvaibleCountrys[CountryCounterInt].GetComponent<ClothScript>().Accuracy.ToString("0.") + "%";
        CountryName_Text.text = AllAvaibleCountrys[CountryCounterInt].GetComponent<ClothScript>().FlagName;
        Country_Price_Text.text = AllAvaibleCountrys[CountryCounterInt].GetComponent<ClothScript>().Price.ToString("0.");
        CountryImage.sprite = Resources.Load<Sprite>("EuroFlags/" + AllAvaibleCountrys[CountryCounterInt].GetComponent<ClothScript>().FlagName);


        #region available Club check
        // Counts how often the shown entry appears in AvaibleCountrys; zero means locked, which
        // shows the unlock border, price border and buy button.
        int CounterInt = 0;
        for (int i = 0; i < AvaibleCountrys.Count; i++)
        {
            if(AllAvaibleCountrys[CountryCounterInt] == AvaibleCountrys[i])
            {
                CounterInt += 1;
            }
        }

        if(CounterInt == 0)
        {
            UnlockBorder.SetActive(true);
            GoldPrizeBorder.SetActive(true);
            BuyNowBtn.SetActive(true);
        }
        else
        {
            GoldPrizeBorder.SetActive(false);
            UnlockBorder.SetActive(false);
            BuyNowBtn.SetActive(false);
        }

        #endregion

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("YourCountry", CountryCounterInt);

    }

    public void BuyCurrentClub()
    {

        int GoldInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Gold");
        // Buys only when gold is at least the price, so gold 300 against price 300 succeeds and
        // leaves 0.
        if (GoldInt >= AllAvaibleCountrys[CountryCounterInt].GetComponent<ClothScript>().Price)
        {
            GoldInt -= AllAvaibleCountrys[CountryCounterInt].GetComponent<ClothScript>().Price;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Gold", GoldInt);
            GOldGO.GetComponent<GlobalGoldScript>().CalcGold(0);


            // The owned flag is keyed by the entry's index, e.g. index 4 writes "Cloth4Store".
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Cloth" +CountryCounterInt.ToString("") + "Store",1);

            GetComponent<PlaySingleSound>().PlaySound();
            // Cleared before refilling so the list holds no duplicates.
            AvaibleCountrys.Clear();
            for (int i = 0; i < AllAvaibleCountrys.Count; i++)
            {
                if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(AllAvaibleCountrys[i].GetComponent<ClothScript>().ClothName + "Store") == 1)
                {
                    AvaibleCountrys.Add(AllAvaibleCountrys[i]);
                }

            }
            // Redraws the same entry so its lock border and buy button match the new ownership.
            SwipeLeft();
            SwipeRight();

        }
        else
        {
            NotEnougGold.SetActive(true);
        }
    }

    public void SwipeRight()
    {
        UnlockBorder.SetActive(false);

        CountryCounterInt += 1;
        // Wraps past the last entry back to 0, e.g. with 5 entries index 5 becomes 0.
        if (CountryCounterInt > AllAvaibleCountrys.Count-1)
        {
            CountryCounterInt = 0;
        }

        #region Multi Calc
        int CalculatedInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Perks" + AllAvaibleCountrys[CountryCounterInt].GetComponent<ClothScript>().FlagName);
        CalculatedInt += AllAvaibleCountrys[CountryCounterInt].GetComponent<ClothScript>().ExtraMultiplier;

        CalculatedInt += CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("UsedBoosts");

        MultiPlier_Text.text = CalculatedInt.ToString("0.");
        #endregion
        Power_Text.text = AllAvaibleCountrys[CountryCounterInt].GetComponent<ClothScript>().Power.ToString("0.") + "%";
        Accuracy_Text.text = AllAvaibleCountrys[CountryCounterInt].GetComponent<ClothScript>().Accuracy.ToString("0.") + "%";
        CountryName_Text.text = AllAvaibleCountrys[CountryCounterInt].GetComponent<ClothScript>().FlagName;
        Country_Price_Text.text = AllAvaibleCountrys[CountryCounterInt].GetComponent<ClothScript>().Price.ToString("0.");
        CountryImage.sprite = Resources.Load<Sprite>("EuroFlags/" + AllAvaibleCountrys[CountryCounterInt].GetComponent<ClothScript>().FlagName);

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("YourCountry", CountryCounterInt);

        #region available Club check
        int CounterInt = 0;
        for (int i = 0; i < AvaibleCountrys.Count; i++)
        {
            if (AllAvaibleCountrys[CountryCounterInt] == AvaibleCountrys[i])
            {
                CounterInt += 1;
            }
        }

        if (CounterInt == 0)
        {
            UnlockBorder.SetActive(true);
            GoldPrizeBorder.SetActive(true);
            BuyNowBtn.SetActive(true);
        }
        else
        {
            GoldPrizeBorder.SetActive(false);
            UnlockBorder.SetActive(false);
            BuyNowBtn.SetActive(false);
        }

        #endregion
    }



}
