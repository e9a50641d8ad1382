/*
 * Drives six enemies in looping iTween movements from three coroutines started together on enable;
 * each restarts itself after its last wait, and each target keeps the object's current value on
 * the axis it does not move.
 */
using System.Collections;
using UnityEngine;

public class Level9Anim : MonoBehaviour
{
    public GameObject Enimy3;
    public GameObject Circlenimy;
    public GameObject Enimy4;
    public GameObject Enimy5;
    public GameObject Enimy6;
    public GameObject Enimy7;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnEnable()
    {
        StartCoroutine(CircleAnimation());
        StartCoroutine(Animation2());
        StartCoroutine(Animation3());
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator CircleAnimation()
    {
        // Shuttles between x 9.4 and 5.5; each move is issued 1s after the last, before its 1.8s
        // duration ends, giving a 2s cycle.
        iTween.MoveTo(Circlenimy, new Vector2(9.4f,Circlenimy.transform.position.y), 1.8f);
        yield return new WaitForSeconds(1);
        iTween.MoveTo(Circlenimy, new Vector2(5.5f,Circlenimy.transform.position.y), 1.8f);
        yield return new WaitForSeconds(1);
        StartCoroutine(CircleAnimation());
    }

    IEnumerator Animation2()
    {
        iTween.MoveTo(Enimy3, new Vector2(Enimy3.transform.position.x,2.43f), 1.8f);
        yield return new WaitForSeconds(1);
        iTween.MoveTo(Enimy3, new Vector2(Enimy3.transform.position.x,-2.43f), 1.8f);
        // After the 1.8s move down, Enimy3 stays put until the 6.8s cycle ends.
        yield return new WaitForSeconds(5.8f);
        StartCoroutine(Animation2());
    }

    IEnumerator Animation3()
    {
        // All four objects move in step, Enimy4 and Enimy6 along y and Enimy5 and Enimy7 along x,
        // then back 2s later; the 1.8s moves finish inside the 2s waits, so a cycle takes 4s.
        iTween.MoveTo(Enimy4, new Vector2(Enimy4.transform.position.x,-1.443f), 1.8f);
        iTween.MoveTo(Enimy6, new Vector2(Enimy6.transform.position.x,2.19f), 1.8f);
        iTween.MoveTo(Enimy5, new Vector2(38.26f,Enimy5.transform.position.y), 1.8f);
        iTween.MoveTo(Enimy7, new Vector2(42.36f,Enimy7.transform.position.y), 1.8f);
        yield return new WaitForSeconds(2);
        iTween.MoveTo(Enimy4, new Vector2(Enimy4.transform.position.x,-0.77f), 1.8f);
        iTween.MoveTo(Enimy6, new Vector2(Enimy6.transform.position.x,1.3f), 1.8f);
        iTween.MoveTo(Enimy5, new Vector2(39.26f,Enimy5.transform.position.y), 1.8f);
        iTween.MoveTo(Enimy7, new Vector2(41.26f,Enimy7.transform.position.y), 1.8f);
        yield return new WaitForSeconds(2);
        StartCoroutine(Animation3());
    }
    
}
