/*
 * Shows one child at a time by index: a new index hides the previously shown child first, and
 * repeating the current index does nothing.
 */
using UnityEngine;

public class MyScript : MonoBehaviour
{
    int prevScreen;
    // Use this for initialization
    void Start()
    {
        prevScreen = 0;
    }
    public void ActiveScreen(int no)
    {

        if (no == prevScreen)
        {
            return;
        }
        else
        {
            transform.GetChild(prevScreen).gameObject.SetActive(false);
            prevScreen = no;
        }
        transform.GetChild(no).gameObject.SetActive(true);
    }
}
