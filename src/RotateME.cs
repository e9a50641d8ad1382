using UnityEngine;

public class RotateME : MonoBehaviour {

    public static RotateME instance;
    // Use this for initialization
    void Start() {
        instance = this;
	}
	
    // Update is called once per frame
    void Update ()
    {
        
	}
    
    void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag=="Player")
        {
            // Every player contact restarts the tween toward the same 117-degree Z angle, so after
            // the first turn further hits leave it in place.
            iTween.RotateTo(gameObject, new Vector3(0, 0, 117), 2.5f);
        }
    }
}
