/*
 * Turns ten level pictures into sprites at startup and, on request, shows the current level's
 * picture on a screenshot panel and hands its texture to GeneralSharing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Sharing : MonoBehaviour
{
    private System.Threading.AutoResetEvent resentevent;
    public Sprite[] Sprites;
    public static Sharing instance;
    public Texture2D[] texture;
    public GameObject ScreenShot;
    void Start()
    {
        instance = this;
        Sprites = new Sprite[10];
        StartCoroutine(spriteconvertprocess());
    }

    /// <summary>
    /// Fills one slot every 0.05 s, so all ten sprites exist about half a second after Start;
    /// texture needs at least ten entries.
    /// </summary>
    IEnumerator spriteconvertprocess()
    {
        for (int i = 0; i < 10; i++)
        {
            Texture2D temp = texture[i];
            Sprites[i] = Sprite.Create(temp, new Rect(0, 0, temp.width, temp.height), new Vector2(0, 0), 1);
            yield return new WaitForSeconds(0.05f);
        }
    }

    public void GetPhoto()
    {
        ScreenShot.gameObject.SetActive(true);
        ScreenShot.GetComponent<Image>().sprite = Sprites[(int)LevelManager.gameLevel];
        GeneralSharing.instance.MyImage = texture[(int)LevelManager.gameLevel];
        Debug.Log((int)LevelManager.gameLevel);
    }
}
