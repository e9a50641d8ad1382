/*
 * Makes the camera trail the player during play and after death: it keeps the horizontal gap
 * measured by SetCamera, eases toward the player's height and widens the view as the player speeds
 * up. SetCamera has to run before the state reaches GAME or DEAD, since Follow and ZoomControl use
 * the player and offset it stores.
 */
using UnityEngine;

public class CameraBehavior : MonoBehaviour {
    GameObject Player;
    float initialDelta;

    [Header("Camera values")]
    public float initialOrthoSize;
    public static bool isFolow;
    public static CameraBehavior instance;
    // Use this for initialization
    void Start () {
        instance = this;
    }
    public void SetCamera()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        initialDelta = transform.position.x - Player.transform.position.x;
        Debug.Log(Player.transform.position.x + "mmkfmkfmkgmksm ");
        initialOrthoSize = Camera.main.orthographicSize;
    }
    void FixedUpdate () {
        if (GameController.gameState == GameController.GameState.GAME || GameController.gameState == GameController.GameState.DEAD)
        {
            ZoomControl();
            Follow();
        }

	}
    void Follow()
    {
        Vector3 followPos = transform.position;
        followPos.x = Player.transform.position.x + initialDelta;
        if (LevelManager.gameLevel != LevelManager.GameLevel.Level6)
        {
            // Each physics step closes 1% of the height gap, so vertical motion lags behind the
            // player; on Level6 the camera height stays fixed.
            followPos.y = Mathf.Lerp(followPos.y, Player.transform.position.y, 0.01f);
        }
        transform.position = followPos;

       
    }
    void ZoomControl()
    {
        // The target is the starting size plus half the player's speed, so size 5 at speed 6 aims
        // for 8, approached 1.5% per step.
        Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, initialOrthoSize + Player.GetComponent<Rigidbody2D>().velocity.magnitude / 2f, 0.015f);
    }
}
