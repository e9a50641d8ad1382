/*
 * Pages a horizontal panel strip between fixed stops. The left and right handlers read the parent
 * panel's current x, find which band around a stop it sits in, and start a coroutine that slides
 * toward the neighbouring stop in about one second. A busy flag blocks further presses while a
 * slide runs. The coroutine clears that flag on arrival, and the disable handler clears it too.
 * Left raises x toward 8730, right lowers it toward -1003, and each does nothing at its own end of
 * the range.
 */
using UnityEngine;
using System.Collections;

public class LevelPanel : MonoBehaviour {

    int init;
    public GameObject PanelParent;
    float currentTime;
    float normalizedValue;
    /// <summary>
    /// Stop of the slide in progress, kept so that disabling mid-slide can still place the panel on
    /// it.
    /// </summary>
    float targetValue;
    public RectTransform rectTransform;
    /// <summary>
    /// True from the moment a slide starts until it finishes or the object is disabled; both
    /// handlers ignore input while it is set.
    /// </summary>
    bool isSlider;

    /// <summary>
    /// With the coroutine's step of deltaTime times 50, covering these 50 units takes about one
    /// second of game time.
    /// </summary>
    float timeOfTravel = 50;
	// Use this for initialization
	void Start () {

    }
    void OnEnable()
    {
        isSlider = false;
    }
    /// <summary>
    /// A slide cut short by disabling lands on its stop, and the next one starts from the beginning.
    /// </summary>
    void OnDisable()
    {
        if (isSlider)
        {
            rectTransform.anchoredPosition = new Vector2(targetValue, rectTransform.anchoredPosition.y);
        }
        currentTime = 0;
        isSlider = false;
    }
    public void LeftProcess()
    {
        if (isSlider == false)
        {
            // Each branch accepts a band around a stop, about 100 units wide and in a few cases
            // 50, so a position slightly off a stop still matches; from the top band around 8730 a
            // left press does nothing.
            if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= 8650 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= 8750)
            {

            }
            else if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= 7600 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= 7700)
            {
                isSlider = true;
                StartCoroutine(LerpObject(8730));
            }
            else if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= 6500 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= 6600)
            {
                isSlider = true;
                StartCoroutine(LerpObject(7638));
            }
            else if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= 5400 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= 5500)
            {
                isSlider = true;
                StartCoroutine(LerpObject(6551));
            }
            else if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >=4350 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <=4450)
            {
                isSlider = true;
                StartCoroutine(LerpObject(5466));
            }
            else if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= 3300 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= 3350)
            {
                isSlider = true;
                StartCoroutine(LerpObject(4404));
            }
            else if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= 2200 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= 2250)
            {
                isSlider = true;
                StartCoroutine(LerpObject(3322));
            }
            else if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= 1100 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= 1200)
            {
                isSlider = true;
                StartCoroutine(LerpObject(2224));
            }
            else if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= 30 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= 100)
            {
                isSlider = true;
                StartCoroutine(LerpObject(1152));
            }
            else if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= -950 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= -1050)
            {
                isSlider = true;
                // From the band around -1003, the lowest stop, a left press moves to 68.
                StartCoroutine(LerpObject(68));
            }
        }
    }
    public void RightProcess()
    {
        if (isSlider == false)
        {
            // Mirrors the left handler, sending the panel to the next lower stop: for example x =
            // 1152 falls in 1100 to 1200 and slides to 68.
            if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= 8650 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= 8750)
            {
                isSlider = true;
                StartCoroutine(LerpObject(7637));
            }
            else if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= 7600 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= 7650)
            {
                isSlider = true;
                StartCoroutine(LerpObject(6551));
            }
            else if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= 6500 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= 6600)
            {
                isSlider = true;
                StartCoroutine(LerpObject(5466));
            }
            else if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= 5400 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= 5500)
            {
                isSlider = true;
                StartCoroutine(LerpObject(4404));
            }
            else if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= 4350 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= 4450)
            {
                isSlider = true;
                StartCoroutine(LerpObject(3322));
            }
            else if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= 3300 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= 3350)
            {
                isSlider = true;
                StartCoroutine(LerpObject(2224));
            }
            else if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= 2200 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= 2250)
            {
                isSlider = true;
                StartCoroutine(LerpObject(1152));
            }
            else if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= 1100 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= 1200)
            {
                isSlider = true;
                StartCoroutine(LerpObject(68));
            }
            else if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= 30 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= 100)
            {
                isSlider = true;
                // Lowest stop; in its band a right press does nothing, which ends the range.
                StartCoroutine(LerpObject(-1003));
            }
            else if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= -950 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= -1050)
            {
                
            }
        }
    }
    // Update is called once per frame
    void Update () {
    }
    /// <summary>
    /// Each frame lerps from the current position, not the starting one, toward value with a
    /// growing fraction, so the motion eases out. The fraction passes 1 on the last step and
    /// Vector2.Lerp clamps it, so the panel lands exactly on value.
    /// </summary>
    IEnumerator LerpObject(float value)
    {
        targetValue = value;
        while (currentTime <= timeOfTravel)
        {
            // At 60 fps deltaTime is about 0.0167, so currentTime grows about 0.83 per frame and
            // passes 50 after roughly 60 frames, or one second.
            currentTime += Time.deltaTime * 50;
            normalizedValue = currentTime / timeOfTravel; // we normalize our time 

            // Only x moves; y is carried over from the current position each frame.
            rectTransform.anchoredPosition = Vector2.Lerp(new Vector2(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y), new Vector2(value, rectTransform.anchoredPosition.y), normalizedValue);

            yield return null;
        }
        // Reset so the next slide counts from zero and input is accepted again.
        normalizedValue = 0f;
        currentTime = 0;
        isSlider = false;
    }
}
