/*
 * While enabled, fires the first trigger, waits six seconds, fires the return trigger, waits one
 * second, then starts itself again as a new coroutine.
 */
using UnityEngine;
using System.Collections;

public class Scene6_LineUpDown : MonoBehaviour {


    public Animator anim;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
    void OnEnable()
    {
        StartCoroutine("UpDownProcess");
    }
    IEnumerator UpDownProcess()
    {

        anim.SetTrigger("IsLevel6Anim1");
        yield return new WaitForSeconds(6f);
        anim.SetTrigger("IsReturnFromAnim1Level6");
        yield return new WaitForSeconds(1);
        StartCoroutine("UpDownProcess");

    }
}
