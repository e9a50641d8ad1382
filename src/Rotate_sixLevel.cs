using UnityEngine;

public class Rotate_sixLevel : MonoBehaviour {

    public float value;// Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        // Runs in FixedUpdate, so value is degrees per physics step and the speed does not follow
        // the frame rate.
        transform.Rotate(new Vector3(0, 0, value));
	}
}
