/*
 * Runs the road theme shop: each child of this object is a theme button whose child 0 is a colour
 * swatch and whose child 1 is a lock overlay, active while the theme is locked. Selecting an owned
 * theme paints every object tagged Road in the swatch colour and stores it as the current theme,
 * while buying spends gems, removes the lock, updates statistics through StatsManager and then
 * selects the new theme. Start defers setup with Invoke, filling the theme array at 0.05 s before
 * the listeners and saved unlocks that read it are applied at 0.07 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ThemesShopManager : MonoBehaviour
{
    [Header("Managers")]
    public PlayerPrefsManager PPM;
    public StatsManager SM;
	private SoundsManager SNM;

    [Header("Static value for colors")]
    public static Color ROADSCOLOR;

    [Header("Purchase Theme Button")]
    public int themePrice;
    public CanvasGroup NewThemePanel;
	public Image NewRoadImage;

    [Header("Storing the Themes")]
    private GameObject[] Themes;
	public static ThemesShopManager instance;
	public GameObject CoinsNoti;
	public GameObject tapNoti;
	public GameObject tapParent;
	/// <summary>
	/// Index of the theme shown by the Next and Prev buttons, kept between 0 and 7.
	/// </summary>
	private int SliderValue;
	public GameObject TapToSelect;

    // Use this for initialization
    void Start()
    {
		instance = this;
		SliderValue = 0;
		SNM = GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundsManager> ();
		Themes = new GameObject[transform.childCount];
		Invoke ("PopulateThemesArray", 0.05f);
		Invoke ("AddListeners", 0.07f);
		Invoke ("LoadPrefValues", 0.07f);
		DisableNewThemeCG ();
		if(PPM.Get_CurrentTheme()==0)
		{
			TapToSelect.SetActive (false);
		}

    }

	/// <summary>
	/// Moves the shown index forward, up to 7. For a locked theme the purchase prompt reappears
	/// after 0.2 s and the select hint hides; for an owned one the purchase prompt hides and the
	/// select hint shows unless that theme is already current.
	/// </summary>
	public void NextThemes()
	{
		if (SliderValue < 7) {
			SliderValue++;
			Debug.Log (SliderValue+"Slider value ");
			if (Themes [SliderValue].transform.GetChild (1).gameObject.activeInHierarchy) {
				StartCoroutine (ActiveinSomeTime ());
				TapToSelect.SetActive (false);
			} else {
				tapParent.SetActive (false);
				TapToSelect.SetActive (true);
				if(PPM.Get_CurrentTheme() == SliderValue)
				{
					TapToSelect.SetActive (false);
				}
			}
		}
	
	}

	/// <summary>
	/// Same as NextThemes but moves back, stopping at 0.
	/// </summary>
	public void PrevThemes()
	{
		if (SliderValue != 0) {
			SliderValue--;
			Debug.Log (SliderValue + "Slider value ");
			if (Themes [SliderValue].transform.GetChild (1).gameObject.activeInHierarchy) {
				StartCoroutine (ActiveinSomeTime ());
				TapToSelect.SetActive (false);
			} else {
				tapParent.SetActive (false);
				TapToSelect.SetActive (true);
				if(PPM.Get_CurrentTheme() == SliderValue)
				{
					TapToSelect.SetActive (false);
				}
			}
		}
	}

	IEnumerator ActiveinSomeTime()
	{
		yield return new WaitForSeconds (0.2f);
		tapParent.SetActive (true);
	}

    private void PopulateThemesArray()
    {
        for (int i = 0; i < Themes.Length; i++)
            Themes[i] = transform.GetChild(i).gameObject;

        // The road colour comes from the stored current theme once the array is filled; its alpha
        // is forced to 1 because a locked theme's swatch can be translucent until LoadPrefValues
        // or a purchase raises it.
        ROADSCOLOR = Themes[PPM.Get_CurrentTheme()].transform.GetChild(0).GetComponent<Image>().color;

        GameObject[] roads = GameObject.FindGameObjectsWithTag("Road");
        foreach (GameObject road in roads)
        {
            road.GetComponent<SpriteRenderer>().color = new Vector4(ROADSCOLOR.r, ROADSCOLOR.g, ROADSCOLOR.b, 1f);
        }
    }
	 
    private void AddListeners()
    {
        int i = 0;
        foreach (GameObject go in Themes)
        {
            // _i is a fresh copy on each pass, so each lambda keeps its own index; capturing i
            // itself would give every button the value i has after the loop.
            int _i = i++;
            go.GetComponent<Button>().onClick.AddListener(() => SetRoadsColor(_i));
        }

    }

    public void LoadPrefValues()
    {
        // Starts at 1, as theme 0 has no purchase record; owned themes lose their lock and get a
        // fully opaque swatch, and the current theme's button is tinted yellow as the selection
        // mark.
        for (int i = 1; i < Themes.Length; i++)
        {
            if (PPM.LoadThemePurchased(i) == 1)
            {
                Themes[i].transform.GetChild(1).gameObject.SetActive(false);
                Color theColor = Themes[i].transform.GetChild(0).GetComponent<Image>().color;
                theColor.a = 1f;
                Themes[i].transform.GetChild(0).GetComponent<Image>().color = theColor;
            }
        }

        Themes[PPM.Get_CurrentTheme()].GetComponent<Image>().color = Color.yellow;

    }


    public void SetRoadsColor(int colorIndex)
    {
        ROADSCOLOR = Themes[colorIndex].transform.GetChild(0).GetComponent<Image>().color;
        // Only objects tagged Road that exist at this call are recoloured here.
        GameObject[] roads = GameObject.FindGameObjectsWithTag("Road");
        foreach (GameObject road in roads)
        {
            road.GetComponent<SpriteRenderer>().color = ROADSCOLOR;
        }

        PPM.Set_CurrentTheme(colorIndex);


        // Clears every highlight to white before marking the chosen one, so only one button stays
        // yellow.
        for (int i = 0; i < Themes.Length; i++)
        {
            Themes[i].GetComponent<Image>().color = Color.white;
        }

        Themes[colorIndex].GetComponent<Image>().color = Color.yellow;

    }

    /// <summary>
    /// Tries the requested theme first. If it is already owned, it draws random indices 1..Length-1
    /// (the upper bound of Random.Range is exclusive) until a locked one is found; with none left,
    /// it buys nothing.
    /// </summary>
    public void PurchaseTheme(int index)
    {
        if (PPM.LoadGems() >= themePrice)
        {
            int r = index;
            bool hasPurchased = false;
            while (!hasPurchased)
            {
                if (Themes[r].transform.GetChild(1) != null)
                {
                    if (Themes[r].transform.GetChild(1).gameObject.activeSelf)
                    {
                        Themes[r].transform.GetChild(1).gameObject.SetActive(false);
                        Themes[r].GetComponent<Image>().color = Color.white;

                        Color theColor = Themes[r].transform.GetChild(0).GetComponent<Image>().color;
                        theColor.a = 1f;
                        Themes[r].transform.GetChild(0).GetComponent<Image>().color = theColor;

                        GameController.GEMS -= themePrice;
                        PPM.SaveGems(GameController.GEMS);

						// Raising the static counter and calling SaveStats stores every statistic
						// and redraws the stats panel with the new theme percentage.
						StatsManager.unlockedThemes++;
						SM.SaveStats(); 
						Debug.Log(StatsManager.unlockedThemes);
                        PPM.SaveThemePurchased(r);

                        EnableCG(NewThemePanel);
						SetRoadsColor (r);
						SNM.PlayUnlockedSound();
                        hasPurchased = true;
						// The purchase prompt is hidden because the theme just selected is now
						// owned.
						tapParent.SetActive (false);
                    }
                    else if (!IsAnyThemeLocked())
                        break;
                    else
                        r = Random.Range(1, Themes.Length);
                }
            }
        }
		else
		{
			// Not enough gems: the tap prompt is swapped for the coins notice, and activenoti
			// swaps them back after 4 s.
			tapNoti.SetActive (false);
			CoinsNoti.SetActive (true);
			StartCoroutine (activenoti());

		}

    }

	IEnumerator activenoti()
	{
		
		yield return new WaitForSeconds (4f);
		tapNoti.SetActive (true);
	
		CoinsNoti.SetActive (false);
	}

    /// <summary>
    /// Buys a random locked theme instead of a chosen one: with 8 themes, Random.Range(1, 8) gives
    /// 1 to 7. Unlike PurchaseTheme it shows no notice when gems are short and leaves the purchase
    /// prompt as it is.
    /// </summary>
    public void TryPurchaseTheme()
    {
        if (PPM.LoadGems() >= themePrice)
        {
            int r = Random.Range(1, Themes.Length);
            bool hasPurchased = false;
            while (!hasPurchased)
            {
                if (Themes[r].transform.GetChild(1) != null)
                {
                    if (Themes[r].transform.GetChild(1).gameObject.activeSelf)
                    {
                        Themes[r].transform.GetChild(1).gameObject.SetActive(false);
                        Themes[r].GetComponent<Image>().color = Color.white;

                        Color theColor = Themes[r].transform.GetChild(0).GetComponent<Image>().color;
                        theColor.a = 1f;
                        Themes[r].transform.GetChild(0).GetComponent<Image>().color = theColor;

                        GameController.GEMS -= themePrice;
                        PPM.SaveGems(GameController.GEMS);

						StatsManager.unlockedThemes++;
						SM.SaveStats(); 
						Debug.Log(StatsManager.unlockedThemes);
                        PPM.SaveThemePurchased(r);

                        EnableCG(NewThemePanel);
                        SetRoadsColor(r);
                        SNM.PlayUnlockedSound();
                        hasPurchased = true;
                    }
                    else if (!IsAnyThemeLocked())
                        break;
                    else
                        r = Random.Range(1, Themes.Length);
                }
            }
        }

    }

    /// <summary>
    /// Whether a theme from index 1 up is still locked, so a random draw can find one.
    /// </summary>
    private bool IsAnyThemeLocked()
    {
        for (int i = 1; i < Themes.Length; i++)
        {
            if (Themes[i].transform.GetChild(1).gameObject.activeSelf)
                return true;
        }
        return false;
    }

    public void DisableNewThemeCG()
    {
        DisableCG(NewThemePanel);
    }

    /// <summary>
    /// Alpha, interactable and blocksRaycasts change together so a hidden panel neither shows nor
    /// takes touches; Start hides the new theme panel until a purchase shows it.
    /// </summary>
    private void EnableCG(CanvasGroup cg)
    {
        cg.alpha = 1f;
        cg.interactable = true;
        cg.blocksRaycasts = true;
    }

    private void DisableCG(CanvasGroup cg)
    {
        cg.alpha = 0f;
        cg.interactable = false;
        cg.blocksRaycasts = false;
    }


    // Update is called once per frame
    void Update()
    {

    }

}
