/*
 * Builds an endless road from chunk templates: Chunks[0] is the starting piece, and the others are
 * cloned as children of this object, each placed right after the last. All of this runs only while
 * the FIRSTLAUNCH pref is 1. Start rebuilds the road, and Update adds one chunk whenever the
 * player comes within 20 units of the newest chunk during play.
 */
using UnityEngine;

public class ChunkManager : MonoBehaviour {

    [Header("Initial Values")]
    public int initialChunksAmount;

    [Header("Player")]
    public GameObject Player;

    [Header("Chunk Array")]
    public GameObject[] Chunks;
    int chunksAmount;

    GameObject activeChunk;
	// Use this for initialization
	void Start () {
        chunksAmount = Chunks.Length;
        activeChunk = Chunks[0];
        if(PlayerPrefs.GetInt("FIRSTLAUNCH")==1)
        {
            ResetRoad();
        }
        
	}
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetInt("FIRSTLAUNCH") == 1 && GameController.gameState == GameController.GameState.GAME)
        {
            // The trigger is the player's x passing the newest chunk's centre minus 20, which
            // allows at most one spawn per frame.
            if (Player.transform.position.x > activeChunk.transform.position.x - 20f)
            {
                SpawnChunk();
            }
        }
	}

    void SpawnChunk()
    {
        // The integer range starts at 1 and excludes the upper bound, so the starting chunk is
        // never cloned.
        int randomChunk = Random.Range(1, chunksAmount);
        // Centres are placed half of each size apart so the edges meet: an active chunk at x 40
        // with size 20 and a new one with size 30 gives x 65.
        float newPosOffset = activeChunk.transform.position.x + (activeChunk.GetComponent<ChunkCaracs>().size / 2 + Chunks[randomChunk].GetComponent<ChunkCaracs>().size / 2);
        Vector2 newPos = new Vector2(newPosOffset, 0f);
        GameObject clone = Instantiate(Chunks[randomChunk], newPos, Quaternion.identity, transform);
        for (int i = 0; i < clone.transform.childCount; i++)
        {
            // Road pieces take the theme colour with alpha forced to 1, so they are always drawn
            // opaque.
            ThemesShopManager.ROADSCOLOR.a = 1;
            if (clone.transform.GetChild(i).tag == "Road")
            {
                clone.transform.GetChild(i).GetComponent<SpriteRenderer>().color = ThemesShopManager.ROADSCOLOR;
            }
            Debug.Log(ThemesShopManager.ROADSCOLOR + "----------geeeiofuhush");
        }
        
        activeChunk = clone;
    }

    public void ResetRoad()
    {
        // Index 0 is kept as the starting piece; Destroy takes effect at the end of the frame, so
        // child indexes stay stable while this loop runs.
        for (int i = 1; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
        activeChunk = transform.GetChild(0).gameObject;
        for (int i = 0; i < initialChunksAmount; i++)
        {
            SpawnChunk();
        }
    }
}
