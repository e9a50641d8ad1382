using UnityEngine;

/// <summary>
/// Shifts ParentObject one page sideways over one second per call.
/// </summary>
public class LevelMovement : MonoBehaviour {

    public GameObject ParentObject;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void LeftMovement()
    {
        // 8.15 world units is taken as one page width here; change both moves together.
        iTween.MoveAdd(ParentObject, new Vector3(8.15f,0,0), 1);
    }
    public void RightMovement()
    {
        iTween.MoveAdd(ParentObject, new Vector3(-8.15f, 0, 0), 1);
    }
}
