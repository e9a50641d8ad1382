/*
 * Switches between UI screens built from canvas groups: each Set method hides all nine groups and
 * then shows one, so only that screen is visible and takes input. DisableGamePlayArea hides only
 * the game group and shows nothing in its place.
 */
using UnityEngine;

public class CanvasManager : MonoBehaviour
{
    [Header("Canvas Groups")]
    public CanvasGroup MENU_CG;
    public CanvasGroup SHOP_CG;
    public CanvasGroup GAME_CG;
    public CanvasGroup PAUSE_CG;
    public CanvasGroup SETTINGS_CG;
    public CanvasGroup STATS_CG;
    public CanvasGroup LEVELS_CG;
    public CanvasGroup LEVELS_CLEARCG;

    [Header("Tutorial")]
    public CanvasGroup TUTORIAL_CG;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetTutorialCG()
    {
        DisableAllCG();
        EnableCG(TUTORIAL_CG);
    }
    public void SetMenuCG()
    {
        DisableAllCG();
        EnableCG(MENU_CG);
    }
    public void SetShopCG()
    {
        DisableAllCG();
        EnableCG(SHOP_CG);
    }
    public void SetGameCG()
    {
        DisableAllCG();
        EnableCG(GAME_CG);
    }
    public void SetSettingsCG()
    {
        DisableAllCG();
        EnableCG(SETTINGS_CG);
    }
    public void SetPauseCG()
    {
        DisableAllCG();
        EnableCG(PAUSE_CG);
    }
    public void SetStatsCG()
    {
        DisableAllCG();
        EnableCG(STATS_CG);
    }
    public void SetLevelCG()
    {
        DisableAllCG();
        EnableCG(LEVELS_CG);
    }
    public void SetLevel_ClearCG()
    {
        DisableAllCG();
        EnableCG(LEVELS_CLEARCG);
    }

    /// <summary>
    /// All three values are set together, because a group with alpha 0 that still blocked raycasts
    /// would stay invisible yet catch clicks meant for the screen shown.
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
    public void DisableGamePlayArea()
    {
        DisableCG(GAME_CG);
    }
    /// <summary>
    /// A group added to the fields above has to be added here too, or it stays visible when another
    /// screen is set.
    /// </summary>
    void DisableAllCG()
    {
        DisableCG(MENU_CG);
        DisableCG(SHOP_CG);
        DisableCG(GAME_CG);
        DisableCG(SETTINGS_CG);
        DisableCG(PAUSE_CG);
        DisableCG(STATS_CG);
        DisableCG(TUTORIAL_CG);
        DisableCG(LEVELS_CG);
        DisableCG(LEVELS_CLEARCG);
    }
}
