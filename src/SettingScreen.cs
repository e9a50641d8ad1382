/*
 * Switches which settings pop-up is visible so that one panel of a group shows at a time, opens
 * store pages from buttons, and pays a gem reward for rating. PopUps slots 2 and 3 are two
 * versions of one panel, the rate prompt and the panel shown after rating, and the stored isRateUS
 * flag that RateUS sets chooses between them.
 */
using UnityEngine;

public class SettingScreen : MonoBehaviour
{
    public GameObject[] PopUps;
    public GameObject[] PopUps1;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Walks only indices 0 and 1 of PopUps1, showing the requested one and hiding the other; a
    /// call for the panel already showing changes nothing.
    /// </summary>
    public void OpenPopUp2(int no)
    {
        if (!PopUps1[no].activeInHierarchy)
        {
            for (int i = 0; i < 2; i++)
            {
                if (i == no)
                {
                    PopUps1[i].SetActive(true);
                }
                else
                {
                    PopUps1[i].SetActive(false);
                }
            }
        }
    }


    /// <summary>
    /// The loop runs over slots 0 to 2, and hiding slot 2 also hides slot 3 because both belong to
    /// the same panel. Example: no = 2 with isRateUS = 1 hides 0 and 1, then shows 3 and hides 2.
    /// </summary>
    public void OpenPopUps(int no)
    {
        if (!PopUps[no].activeInHierarchy)
        {
            for (int i = 0; i < 3; i++)
            {
                if (i != no)
                {
                    if (i == 2)
                        PopUps[3].SetActive(false);
                    PopUps[i].SetActive(false);
                }

                else
                {
                    if (i == no)
                    {
                        if (no == 2)
                        {
                            if (PlayerPrefs.GetInt("isRateUS") == 1)
                            {
                                PopUps[2].SetActive(false);
                                PopUps[3].SetActive(true);
                            }
                            else 
                            {
                                PopUps[3].SetActive(false);
                                PopUps[2].SetActive(true);
                            }
                        }
                        else
                        {
                            PopUps[i].SetActive(true);
                        }
                    }
                }
            }
        }

    }

    public void SlumDunk()
    {
        Application.OpenURL(
        "https://play.google.com/store/apps/details?id=com.fennebex.basketballSlamDunk&hl=en"
    );
    }

    public void Haunted()
    {
        Application.OpenURL(
        "https://play.google.com/store/apps/details?id=com.fennebex.hauntinghorrorquest&hl=en"
    );
    }
    public void Kids()
    {
        Application.OpenURL(
        "https://play.google.com/store/apps/details?id=com.fennebex.smartkids&hl=en"
    );
    }
    public void tosses()
    {
        Application.OpenURL(
        "https://play.google.com/store/apps/details?id=com.fennebex.basketball&hl=en"
    );
    }

    public void RateUS1()
    {
        Application.OpenURL(
        "https://play.google.com/store/apps/details?id=com.fennebexglobalsolutions.riderstunt&hl=en"
    );

    }

    /// <summary>
    /// Adds 100 gems to the running total and saves it, stores isRateUS = 1 so OpenPopUps picks
    /// slot 3 from then on, swaps the open panel to slot 3 at once and refreshes the menu gem
    /// label.
    /// </summary>
    public void RateUS()
    {
        Application.OpenURL(
        "https://play.google.com/store/apps/details?id=com.fennebexglobalsolutions.riderstunt&hl=en"
        );

        PlayerPrefsManager playerPrefsManager = new PlayerPrefsManager();
        GameController.GEMS += 100;
        playerPrefsManager.SaveGems(GameController.GEMS);
        PlayerPrefs.SetInt("isRateUS", 1);
        PopUps[2].SetActive(false);
        PopUps[3].SetActive(true);
        TextManager.instance.UpdateMenuTexts();
    }

}
