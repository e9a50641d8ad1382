/*
 * Loops three independent enemy animations with iTween, all started on enable; each coroutine ends
 * by starting a fresh copy of itself, so its sequence repeats.
 */
using System.Collections;
using UnityEngine;

public class Level10Animation : MonoBehaviour
{
    public GameObject enimy1;
    public GameObject enimy2;
    public GameObject enimy3;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnEnable()
    {
        StartCoroutine(enimy1Process());
        StartCoroutine(enimy2Process());
        StartCoroutine(enimy3Process());
    }
    IEnumerator enimy1Process()
    {
        // The 0.3s, 0.1s and 0.2s waits are shorter than the tweens before them, giving a quick
        // wobble near 30 degrees on z; one cycle takes 2.6s.
        iTween.RotateTo(enimy1, new Vector3(0,0,30), 0.5f);
        yield return new WaitForSeconds(0.3f);
         iTween.RotateTo(enimy1, new Vector3(0,0,26), 0.2f);
        yield return new WaitForSeconds(0.1f);
        iTween.RotateTo(enimy1, new Vector3(0,0,30), 0.2f);
        yield return new WaitForSeconds(0.2f);
        iTween.RotateTo(enimy1, new Vector3(0,0,-65.592f), 0.8f);
        yield return new WaitForSeconds(2);
        StartCoroutine(enimy1Process());
    }

    IEnumerator enimy3Process()
    {
        // The punch lasts 1.5s, matching the wait, so the bounces run back to back.
        iTween.PunchPosition(enimy3,new Vector3(0,3,0), 1.5f);
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(enimy3Process());
    }

    IEnumerator enimy2Process()
    {
        // Each 2.5s rotation starts 1.5s after the previous one, so a cycle takes 3s.
        iTween.RotateTo(enimy2, new Vector3(0,0,319), 2.5f);
        yield return new WaitForSeconds(1.5f);
        iTween.RotateTo(enimy2, new Vector3(0,0,-175f), 2.5f);
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(enimy2Process());
        Debug.Log("hhhhh");
    }
}
