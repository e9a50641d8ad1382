/*
 * Runs the bike shop screen, where every child of this object is one bike entry. Each entry's
 * child 1 supplies its Image and Button, and its child 4 is the lock marker, which is active while
 * the bike is locked. Start schedules setup so the array is filled before listeners are added and
 * saved purchases are restored. NextBike and PrevBike move SliderValue across the entries and
 * switch the tap-to-select and selected markers, while tapping an unlocked bike saves it as
 * current and puts its sprite on the player. Gem purchases and the bonus reward pick locked bikes
 * from index 1 up, with PPM holding the saved current bike, purchases and gems.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using Firebase;
using Firebase.Analytics;

public class BikesShopManager : MonoBehaviour {

    [Header("Managers")]
    public PlayerPrefsManager PPM;
    public StatsManager SM;
    SoundsManager SNM;

    [Header("Player Sprite")]
    public SpriteRenderer PlayerSprite;

    [Header("Purchase Bike Button")]
   
    public int bikePrice;
    public CanvasGroup NewBikePanel;
    public Image NewBikeImage;

    [Header("Storing the Bikes")]
    
    public GameObject[] Bikes;
    public static BikesShopManager instance;
    public GameObject BonusButton;
    /// <summary>
    /// Index of the bike being browsed; it starts at 0 and is moved only by NextBike and PrevBike.
    /// </summary>
    int SliderValue=0;
    public GameObject selected;
    public Image RewardBike;
    public static int currentBike;
    bool islockavil;
    public GameObject tapParent;
    public GameObject taptoselect;
    public CanvasGroup NewBikePanel1;
    public GameObject CoinsNoti;
    public GameObject tapNoti;
    // Use this for initialization
    void Start () {
        instance = this;
        SNM = GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundsManager>();
        PPM.SaveThemePurchased(0);
        // Sized to the child count but left empty here; PopulateBikesArray fills it, so anything
        // reading Bikes before that call sees null entries.
        Bikes = new GameObject[this.transform.childCount];
        islockavil = false;
        
        // The growing delays run populate, then listeners, then saved values, in that order; the
        // last two index into Bikes and need the filled array.
        Invoke("PopulateBikesArray", 0.06f);
        Invoke("AddListeners", 0.07f);
        Invoke("LoadPrefValues", 0.08f);
        DisableNewBikeCG();
        SliderValue=0;
        // When the saved current bike is bike 0, the view starting at SliderValue 0 already shows
        // it, so the selected marker is shown instead of tap-to-select.
        if (PPM.Get_CurrentBikes()==0)
        {
            selected.SetActive(true);
            taptoselect.SetActive(false);
        }
    }

    void PopulateBikesArray()
    {
        for (int i =0; i<Bikes.Length; i++)
        {
            Bikes[i]= this.transform.GetChild(i).gameObject;
        }
        // The saved current-bike index picks which entry's child 1 sprite the player uses, so it
        // has to be below the number of children.
        PlayerSprite.sprite = Bikes[PPM.Get_CurrentBikes()].transform.GetChild(1).GetComponent<Image>().sprite;
    }

    void AddListeners()
    {
        int i = 0;
        foreach (GameObject bike in Bikes)
        {
            // k is a fresh variable on each pass, so every closure keeps its own bike index; the
            // third bike's button calls SetBikeSprite(2).
            int k = i++;
            bike.transform.GetChild(1).GetComponent<Button>().onClick.AddListener(() => {
                SetBikeSprite(k);
            });

        }
    }

    public void LoadPrefValues()
    {
        for (int i =0; i<Bikes.Length; i++)
        {
            // Only bikes saved with flag 1 get their lock hidden and their image tinted white; the
            // rest keep their scene setup.
            if (PPM.LoadBikePurchased(i) == 1)
            {
                Bikes[i].transform.GetChild(4).gameObject.SetActive(false);
                Bikes[i].transform.GetChild(1).GetComponent<Image>().color = Color.white;
            }
        }
    }

    void SetBikeSprite(int index)
    {
        // The player sprite is looked up by name again on each tap, replacing the field's earlier
        // value.
        PlayerSprite = GameObject.Find("PlayerS").GetComponent<SpriteRenderer>();
        PlayerSprite.sprite = Bikes[index].transform.GetChild(1).GetComponent<Image>().sprite;
        // This saved index is what NextBike and PrevBike compare against when choosing between the
        // selected and tap-to-select markers.
        PPM.Set_CurrentBikes(index);
        Debug.Log("On Click Save Bike");
        taptoselect.SetActive(false);
        selected.SetActive(true);
    }

    public bool GetBikesDetails()
    {
        return islockavil;
    }
    public void NextBike()
    {
        
        // Browsing stops at index 13; a press there changes nothing.
        if(SliderValue<13)
        {
            SliderValue += 1;
            
            Debug.Log(SliderValue + "Slider value ");
            // A locked bike hides both select markers and brings tapParent back after 0.2 seconds;
            // an unlocked one hides tapParent and shows selected if it is the saved current bike,
            // otherwise tap-to-select.
            if (Bikes[SliderValue].transform.GetChild(4).gameObject.activeInHierarchy)
            {
                StartCoroutine(ActiveinSomeTime());
                taptoselect.SetActive(false);
                selected.SetActive(false);
            }
            else
            {
                tapParent.SetActive(false);
                taptoselect.SetActive(true);
                Debug.Log(PPM.Get_CurrentBikes() + "  currentbike" + SliderValue + " slidervalue");
                if(PPM.Get_CurrentBikes()==SliderValue)
                {
                    selected.SetActive(true);
                    taptoselect.SetActive(false);
                }
                else
                {
                    selected.SetActive(false);
                }
            }
        }
    }
    public void PrevBike()
    {
        // Stops at index 0; otherwise it mirrors NextBike one step back.
        if(SliderValue!=0)
        {
            SliderValue -= 1;
            
            Debug.Log(SliderValue + "Slider value ");
            
            if (Bikes[SliderValue].transform.GetChild(4).gameObject.activeInHierarchy)
            {
                
                StartCoroutine(ActiveinSomeTime());
                taptoselect.SetActive(false);
                selected.SetActive(false);
            }
            else
            {
                tapParent.SetActive(false);
                taptoselect.SetActive(true);
                
                if (PPM.Get_CurrentBikes() == SliderValue)
                {
                    selected.SetActive(true);
                    taptoselect.SetActive(false);
                }
                else
                {
                    selected.SetActive(false);
                }
            }
            
        }

    }
    /// <summary>
    /// Shows tapParent 0.2 seconds after the browser lands on a locked bike.
    /// </summary>
    IEnumerator ActiveinSomeTime()
    {
        yield return new WaitForSeconds(0.2f);
        tapParent.SetActive(true);
    }

    /// <summary>
    /// Picks a random locked bike as the bonus reward and remembers it in currentBike. Index 0 is
    /// never chosen because Random.Range with ints excludes the upper bound and starts at 1. If no
    /// bike from index 1 up is locked, there is no reward and the bonus button stays hidden.
    /// </summary>
    public IEnumerator GetReward()
    {
        yield return new WaitForSeconds(0.1f);
        islockavil = false;
        
        int randomBike = UnityEngine.Random.Range(1, Bikes.Length);
        bool randomBikeOk = false;

        while (!randomBikeOk)
        {
            // An active lock marker is what makes a bike count as locked here.
            if(Bikes[randomBike].transform.GetChild(4)!=null && Bikes[randomBike].transform.GetChild(4).gameObject.activeSelf == true)
            {
                RewardBike.sprite = Bikes[randomBike].transform.GetChild(1).GetComponent<Image>().sprite;
                randomBikeOk = true;
            }
            else
            {
                // Rerolling only while some bike from 1 up is locked keeps the loop finite; yield
                // break leaves currentBike and the bonus button as they were.
                if (!IsAnyBikeLocked()) yield break;
                randomBike = UnityEngine.Random.Range(1, Bikes.Length);
            }
        }
        // Static, and set only once a locked bike has been found.
        currentBike = randomBike;
        yield return new WaitForSeconds(0.1f);
        BonusButton.SetActive(true);
        
    }

    /// <summary>
    /// Tries the bike at index first, then rerolls random indexes from 1 up until a locked bike is
    /// found. If every bike from 1 up is already unlocked, nothing is bought. It charges bikePrice
    /// once, saves the gem count, the purchase and the stats, then shows the new-bike panel and
    /// selects that bike.
    /// </summary>
    public void PurchaseBike(int index)
    {
        // The check reads the saved gem count, while the deduction below subtracts from
        // GameController.GEMS and then saves that value.
        if(PPM.LoadGems() >= bikePrice)
        {
            int randomBike = index;
            bool randomBikeOk = false;
            while (!randomBikeOk)
            {
                // Example: if bike 3 is still locked, it is unlocked at once; if bike 3 is owned
                // and only bikes 5 and 7 are locked, random picks repeat until one of those comes
                // up.
                if (Bikes[randomBike].transform.GetChild(4) != null && Bikes[randomBike].transform.GetChild(4).gameObject.activeSelf == true)
                {
                    Bikes[randomBike].transform.GetChild(4).gameObject.SetActive(false);
                    Bikes[randomBike].transform.GetChild(1).GetComponent<Image>().color = Color.white;
                    GameController.GEMS = GameController.GEMS - bikePrice;
            
                    PPM.SaveGems(GameController.GEMS);
            
                    PPM.SaveBikePurchased(randomBike);
                    StatsManager.unlockedBikes += 1;
                    SM.SaveStats();
                    
                    NewBikeImage.sprite = Bikes[randomBike].transform.GetChild(1).GetComponent<Image>().sprite;
                    NewBikeImage.SetNativeSize();
                    EnableCG(NewBikePanel);
                    // This makes the new bike the saved current one, which is why the markers
                    // below switch to selected.
                    SetBikeSprite(randomBike);
            
                    SNM.PlayUnlockedSound();
                    randomBikeOk = true;
                    tapParent.SetActive(false);
                    taptoselect.SetActive(false);
                    selected.SetActive(true);
            
                }
                else
                {
                    // Leaving here charges nothing when no bike from index 1 up is locked.
                    if (!IsAnyBikeLocked()) break;
                    randomBike = UnityEngine.Random.Range(1, Bikes.Length);
                }
            }
        }
        else
        {
            // Without enough gems, the coins notice replaces the tap notice, and activenoti swaps
            // them back after 4 seconds.
            tapNoti.SetActive(false);
            CoinsNoti.SetActive(true);
            StartCoroutine(activenoti());
        }
        
    }
    IEnumerator activenoti()
    {
        yield return new WaitForSeconds(4f);
        tapNoti.SetActive(true);
        CoinsNoti.SetActive(false);
    }
    /// <summary>
    /// Same unlock steps as PurchaseBike but for a random locked bike, and it leaves the select
    /// markers alone. It also buys nothing when nothing from index 1 up is locked.
    /// </summary>
    public void TryPurchaseBike()
    {
        if (PPM.LoadGems() >= bikePrice)
        {
            // The first pick is already random, so unlike PurchaseBike no caller-chosen bike is
            // tried first.
            int randomBike = UnityEngine.Random.Range(1, Bikes.Length);
            bool randomBikeOk = false;

            while (!randomBikeOk)
            {
                if (Bikes[randomBike].transform.GetChild(4) != null && Bikes[randomBike].transform.GetChild(4).gameObject.activeSelf == true)
                {
                    Bikes[randomBike].transform.GetChild(4).gameObject.SetActive(false);
                    Bikes[randomBike].transform.GetChild(1).GetComponent<Image>().color = Color.white;
                    GameController.GEMS = GameController.GEMS - bikePrice;

                    PPM.SaveGems(GameController.GEMS);

                    PPM.SaveBikePurchased(randomBike);
                    StatsManager.unlockedBikes += 1;
                    SM.SaveStats();

                    NewBikeImage.sprite = Bikes[randomBike].transform.GetChild(1).GetComponent<Image>().sprite;
                    NewBikeImage.SetNativeSize();
                    EnableCG(NewBikePanel);
                    SetBikeSprite(randomBike);

                    SNM.PlayUnlockedSound();
                    randomBikeOk = true;

                }
                else
                {
                    if (!IsAnyBikeLocked()) break;
                    randomBike = UnityEngine.Random.Range(1, Bikes.Length);
                }
            }
        }
        
    }
    /// <summary>
    /// Whether a bike from index 1 up still has its lock overlay, so a random pick can find one.
    /// </summary>
    bool IsAnyBikeLocked()
    {
        // Starts at 1 because index 0 is never a random pick, so a locked bike 0 does not count.
        for (int i = 1; i < Bikes.Length; i++)
        {
            if (Bikes[i].transform.GetChild(4).gameObject.activeSelf)
            {
                return true;
            }
        }
        return false;
    }
    public void DisableNewBikeCG()
    {
        DisableCG(NewBikePanel);
    }
    public void DisableNewBikeCG1()
    {
        DisableCG(NewBikePanel1);
    }
    /// <summary>
    /// All three values change together, because a panel with only alpha 0 would still be
    /// interactable and catch clicks while invisible.
    /// </summary>
    void EnableCG(CanvasGroup cg)
    {
        cg.alpha = 1f;
        cg.interactable = true;
        cg.blocksRaycasts = true;
    }
    void DisableCG(CanvasGroup cg)
    {
        cg.alpha = 0f;
        cg.interactable = false;
        cg.blocksRaycasts = false;
    }
    // Update is called once per frame
    void Update () {
		
	}
}
