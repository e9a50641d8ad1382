/*
 * Shows the tutorial prompts while the game is in TUTORIAL state and sets time to 1.3x on taps.
 * The phase is read from the static tutorialPhase and is not assigned in this file, so it starts
 * at THROTTLE, the first enum value. In the END phase a tap starts a fade to black that kills the
 * player once the screen is half dark, then fades back out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour
{
    public enum tutoPhase
    {
        THROTTLE,
        FLIP,
        END
    }
    public static tutoPhase tutorialPhase;

    [Header("Managers")]
    private PlayerController PC;

    [Header("Tutorial Text")]
    public Text T_Tuto;
    public Image BlackScreen;
    // Use this for initialization
    void Start()
    {
        PC = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
        T_Tuto.text = "Press the screen to throttle !";

        Color x = BlackScreen.color;
        x.a = 0f;
        BlackScreen.color = x;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameController.gameState == GameController.GameState.TUTORIAL)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (tutorialPhase == tutoPhase.THROTTLE)
                    Time.timeScale = 1.3f;
            }
        }

        if (GameController.gameState == GameController.GameState.TUTORIAL)
        {
            if (tutorialPhase == tutoPhase.FLIP)
            {
                SetTutoText("Press the screen in air to flip !");
                if (Input.GetMouseButtonDown(0))
                {
                    Time.timeScale = 1.3f;
                }
            }
            else if (tutorialPhase == tutoPhase.END)
            {
                SetTutoText("Now, you know how to play ! \nHave Fun !");
                if (Input.GetMouseButtonDown(0))
                {
                    Time.timeScale = 1.3f;
                    // Started by name, so each tap in END starts another run of the coroutine.
                    StartCoroutine("LerpBlackScreen");
                }

            }
        }
    }

    public void SetTutoText(string text)
    {
        T_Tuto.text = text;

    }

    IEnumerator LerpBlackScreen()
    {
        while (BlackScreen.color.a < 1f)
        {        
            Color x = BlackScreen.color;
            // Each fixed step covers 10% of the gap to 1, giving 0.1, 0.19, 0.271 and so on; alpha
            // first passes 0.5 on the seventh step, and the player is killed then, once, guarded
            // by isDead.
            x.a = Mathf.Lerp(x.a, 1f, 0.1f);
            BlackScreen.color = x;

            if (x.a > 0.5f)
            {
                if (!PlayerController.isDead)
                    PC.Die();
            }



            // Lerp never reaches 1 exactly, so alpha snaps to 1 past 0.99 (about 44 steps) to end
            // the loop; the fade-out snaps to 0 under 0.01 the same way.
            if (x.a > 0.99)
            {
                x.a = 1f;
                BlackScreen.color = x;
            }
            yield return new WaitForFixedUpdate();
        }

        // This wait runs on scaled time, so at timeScale 1.3 it lasts about 1.54 real seconds.
        yield return new WaitForSeconds(2f);

        while (BlackScreen.color.a > 0f)
        {
            Color x = BlackScreen.color;
            x.a = Mathf.Lerp(x.a, 0f, 0.1f);
            BlackScreen.color = x;

            if (x.a < 0.01)
            {
                x.a = 0f;
                BlackScreen.color = x;
            }

            yield return new WaitForFixedUpdate();
        }


        yield return null;
    }

}
