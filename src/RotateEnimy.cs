using UnityEngine;

public class RotateEnimy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // A fixed 5 degrees per rendered frame, so the spin speed follows the frame rate.
        transform.Rotate(new Vector3(0, 0, -5));
	}
}
