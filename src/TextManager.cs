/*
 * Copies score, best score and gem counts from GameController's static values into the menu, game
 * and shop labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextManager : MonoBehaviour
{
    [Header("MENU PANEL TEXTS")]
    public Text T_Score_Menu;
    public Text T_Best_Menu;
    public Text T_Gems_Menu;
    [Header("GAME PANEL TEXTS")]
    public Text T_Score_Game;
    public Text T_Gems_Game;
    [Header("SHOP PANEL TEXTS")]
    public Text T_Gems_Shop;



    public static TextManager instance;

    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        // In-game labels refresh every frame but only in GAME state; menu and shop labels change
        // only when UpdateMenuTexts or UpdateShopTexts is called, as RateUS does after granting
        // gems.
        if (GameController.gameState == GameController.GameState.GAME)
        {
            T_Score_Game.text = GameController.SCORE + "";
            T_Gems_Game.text = GameController.GEMS + "";
        }
    }

    public void UpdateMenuTexts()
    {
        T_Score_Menu.text = GameController.SCORE + "";
        T_Best_Menu.text = GameController.bestScore + "";
        T_Gems_Menu.text = GameController.GEMS + "";
    }

    public void UpdateShopTexts()
    {
        T_Gems_Shop.text = GameController.GEMS + "";
    }

}
