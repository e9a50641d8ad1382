/*
 * Keeps one instance alive across scene loads and sets the shared static game-over counter back to
 * zero whenever it equals gameoverToShowAd.
 */
using UnityEngine;


public class AdManager : MonoBehaviour
{
    public static AdManager Instance
    {
        get;
        set;
    }
    public int gameoverToShowAd;
    public static int gameoverCounter;
    void Start()
    {

        Instance = this;
        DontDestroyOnLoad(gameObject);

    }
    void Update()
    {
        if (gameoverCounter == gameoverToShowAd)
        {
            gameoverCounter = 0;
        }
    }

}
