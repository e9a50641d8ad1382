/*
 * Switches a purchase screen between a bike tab and a theme tab, each tab owning one panel and its
 * own pair of next and previous buttons.
 */
using UnityEngine;

public class TabManager : MonoBehaviour
{
    public GameObject Bike_Purchase_Screen, Theme_Purchase_Screen;
    public GameObject Next1, Next2, Prev1, Prev2;
    /// <summary>
    /// Opens on the bike tab, the same state BikeProcess sets.
    /// </summary>
    void Start()
    {
        Theme_Purchase_Screen.SetActive(false);
        Next2.SetActive(false);
        Prev2.SetActive(false);
        Bike_Purchase_Screen.SetActive(true);
        Next1.SetActive(true);
        Prev1.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BikeProcess()
    {
        Theme_Purchase_Screen.SetActive(false);
        Next2.SetActive(false);
        Prev2.SetActive(false);
        Bike_Purchase_Screen.SetActive(true);
        Next1.SetActive(true);
        Prev1.SetActive(true);
    }

    /// <summary>
    /// Shows the theme panel with Next2 and Prev2 and hides the bike set, mirroring BikeProcess.
    /// </summary>
    public void RoadProcess()
    {
        Theme_Purchase_Screen.SetActive(true);
        Next2.SetActive(true);
        Prev2.SetActive(true);
        Bike_Purchase_Screen.SetActive(false);
        Next1.SetActive(false);
        Prev1.SetActive(false);
    }
}
