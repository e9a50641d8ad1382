using UnityEngine;

/// <summary>
/// Holds the length of one road piece along x. ChunkManager uses it to place the next piece end to
/// end.
/// </summary>
public class ChunkCaracs : MonoBehaviour {

    public float size;
    GameObject Player;
    void Start () {
        Player = GameObject.FindGameObjectWithTag("Player");
    }

	// Update is called once per frame
	void Update () {
		
	}

    void FixedUpdate()
    {
    }
}
