/*
 * Drives level-specific animations for the object this component sits on, reacting to 2D
 * collisions and trigger entries by matching the other object's layer, tag or name. A match can
 * set an Animator trigger, parent this object to a moving platform so it rides along, detach it
 * again, start an iTween move or rotation, or start a coroutine that later turns another body
 * Dynamic. Boolean flags stop some triggers from firing twice until a later contact or Start
 * clears them. The public methods let other code rewind the bridge, continue the Level3 sequence
 * or clear pending triggers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelAnimation : MonoBehaviour
{
    public Animator animator;
    /// <summary>
    /// Each flag is set when its animation starts, so repeated contacts do not refire it. Track1
    /// clears the Level1 flag and the Level3Road16 collision clears the Level3 flag; the two Level2
    /// flags are only cleared in Start.
    /// </summary>
    public bool IsAnimateLevel1anim1, IsAnimateLevel2anim1, IsAnimateLevel2anim2, IsAnimateLevel3anim1;
    /// <summary>
    /// Assigned in Start, so it is null until the first instance starts, and with several instances
    /// the last one to start wins.
    /// </summary>
    public static LevelAnimation instace;

    public GameObject PlayerParent;
    public GameObject PlayerParentLevel2Anim1;
    public GameObject PlayerParentLevel3Anim1;

    public GameObject Bridge1Level8;

    /// <summary>
    /// Euler angles of the bridge captured in Start; in this class the value is only logged.
    /// </summary>
    private Vector3 DefultPos_Bridge1Level8;

    void Start()
    {
        instace = this;

        IsAnimateLevel1anim1 = IsAnimateLevel2anim1 = IsAnimateLevel2anim2 = IsAnimateLevel3anim1 = false;
        // Bridge1Level8 must be assigned in the inspector, otherwise Start throws here and the
        // flags above are already reset but instace is set.
        DefultPos_Bridge1Level8 = Bridge1Level8.transform.eulerAngles;
        Debug.Log(DefultPos_Bridge1Level8);
    }

    public void AssignDefultValue()
    {
        // Rotates the bridge to a fixed 13 degrees around z within 0.1 seconds, reversing the
        // swing that the Track1Level8 trigger starts.
        iTween.RotateTo(Bridge1Level8, new Vector3(0, 0, 13), 0.1f);
        Debug.Log("succes -------");
    }
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        // Layers are compared by index and checked before any name, so an object on layer 9 or 10
        // never reaches the name branches below.
        if (coll.gameObject.layer == 9)
        {

            if (IsAnimateLevel1anim1 == false)
            {
                IsAnimateLevel1anim1 = true;
                animator.SetTrigger("IsLevel1Anim1");
                // Parenting makes this object follow PlayerParent while the animation moves it;
                // the Track1 trigger detaches it and clears the flag.
                this.gameObject.transform.SetParent(PlayerParent.transform);
            }
        }
        else if (coll.gameObject.layer == 10)
        {
            if (IsAnimateLevel2anim1 == false)
            {
                IsAnimateLevel2anim1 = true;
                animator.SetTrigger("IsLevel2Anim1");
                this.gameObject.transform.SetParent(PlayerParentLevel2Anim1.transform);
            }
        }
        else if (coll.gameObject.name == "Track3")
        {
            // Detaching first keeps the return animation from being offset by the previous
            // parent's transform.
            this.gameObject.transform.SetParent(null);
            animator.SetTrigger("IsReturnFromLevel2anim2");
        }
        else if (coll.gameObject.name == "Level3Road13")
        {
            // Parented to the road itself, so it moves with that road until Level3Road16 detaches
            // it.
            this.gameObject.transform.SetParent(coll.transform);
        }
        else if (coll.gameObject.name == "Level3Road16")
        {
            this.gameObject.transform.SetParent(null);
            animator.SetTrigger("IsReturnFromLevel3anim1");
            // Clearing the flag lets a later Track4 trigger start the Level3 animation again.
            IsAnimateLevel3anim1 = false;
        }
        else if (coll.gameObject.name == "Level3Road5")
        {
            this.gameObject.transform.SetParent(null);
            animator.SetTrigger("IsLevel4Anim1");
        }
        else if (coll.gameObject.name == "Level6anim1")
        {
            this.gameObject.transform.SetParent(coll.gameObject.transform);
        }


    }
    /// <summary>
    /// Waits 0.7 seconds, then switches the object's Rigidbody2D to Dynamic so physics starts
    /// moving it; the object must carry a Rigidbody2D.
    /// </summary>
    IEnumerator Road23Process(GameObject obj)
    {
        yield return new WaitForSeconds(0.7f);
        Debug.Log("helloooooo1");
        obj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
    }
    IEnumerator Road24Process(GameObject obj)
    {
        yield return new WaitForSeconds(0.7f);
        obj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
    }
    IEnumerator Road25Process(GameObject obj)
    {
        yield return new WaitForSeconds(0.7f);
        obj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
    }
    IEnumerator Road26Process(GameObject obj)
    {
        yield return new WaitForSeconds(0.7f);
        obj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
    }
    IEnumerator Road27Process(GameObject obj)
    {
        yield return new WaitForSeconds(0.7f);
        obj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
    }
    /// <summary>
    /// Several independent if/else chains run in turn, so one contact can match the tag check and
    /// one name in each chain. The Level10 roads sit in the else branch of the Level8Road9 check
    /// and are reached for any name other than Level8Road9.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Level2Anim2")
        {
            if (IsAnimateLevel2anim2 == false)
            {
                IsAnimateLevel2anim2 = true;
                this.gameObject.transform.SetParent(null);
                animator.SetTrigger("IsLevel2Anim2");
            }
        }
        if (coll.name == "Track1")
        {
            if (IsAnimateLevel1anim1)
            {
                IsAnimateLevel1anim1 = false;
                this.gameObject.transform.SetParent(null);
            }
        }
        if (coll.name == "Track2")
        {
            this.gameObject.transform.SetParent(null);
            animator.SetTrigger("IsReturnFromLevel2anim1");
        }
        if (coll.name == "Track4")
        {
            if (IsAnimateLevel3anim1 == false)
            {
                IsAnimateLevel3anim1 = true;
                animator.SetTrigger("IsLevel3Anim1");
            }
        }
        else if (coll.gameObject.name == "Track6")
        {
            // Disabling Track7's collider means whichever of Track6 or Track7 fires first, the
            // other route cannot start the Level5 animation a second time. GameObject.Find only
            // finds active objects and returns null otherwise.
            GameObject.Find("Track7").GetComponent<BoxCollider2D>().enabled = false;
            animator.SetTrigger("IsLevel5Anim1");
        }
        else if (coll.gameObject.name == "Track7")
        {
            // Invoke looks the method up by its string name, so renaming Level5Anim1 breaks this
            // call without a compile error.
            Invoke("Level5Anim1", 1.0f);
        }
        else if (coll.gameObject.name == "Level6Exit")
        {
            this.gameObject.transform.SetParent(null);
        }
        if (coll.gameObject.name == "Level7Road2")
        {
            Debug.Log("hello");
            this.gameObject.transform.SetParent(coll.transform);
            // The road keeps its x and moves to a fixed y over 2 seconds, carrying this object
            // with it as a child. The targets for roads 2 to 5 step up by about 1 each: -0.218,
            // 0.782, 1.782, 2.783.
            iTween.MoveTo(coll.gameObject, new Vector2(coll.gameObject.transform.position.x, -0.218f),2.0f);
        }
        else if (coll.gameObject.name == "Level7Road3")
        {
            Debug.Log("hello");
            this.gameObject.transform.SetParent(coll.transform);
            iTween.MoveTo(coll.gameObject, new Vector2(coll.gameObject.transform.position.x, 0.782f),2.0f);
        }
        else if (coll.gameObject.name == "Level7Road4")
        {
            Debug.Log("hello");
            this.gameObject.transform.SetParent(coll.transform);
            iTween.MoveTo(coll.gameObject, new Vector2(coll.gameObject.transform.position.x, 1.782f),2.0f);
        }
        else if (coll.gameObject.name == "Level7Road5")
        {
            Debug.Log("hello");
            this.gameObject.transform.SetParent(coll.transform);
            iTween.MoveTo(coll.gameObject, new Vector2(coll.gameObject.transform.position.x, 2.783f),2.0f);
        }
        else if (coll.gameObject.name == "Level9Circle1")
        {
            // Each of the four circles gets its own coroutine, which rotates it after a one-second
            // delay.
            StartCoroutine(RotateEnimyLevel9(coll.gameObject));
        }
        else if (coll.gameObject.name == "Level9Circle2")
        {
            StartCoroutine(RotateEnimyLevel9(coll.gameObject));
        }
        else if (coll.gameObject.name == "Level9Circle3")
        {
            StartCoroutine(RotateEnimyLevel9(coll.gameObject));
        }
        else if (coll.gameObject.name == "Level9Circle4")
        {
            StartCoroutine(RotateEnimyLevel9(coll.gameObject));
        }

        else if (coll.gameObject.name == "Track1Level8")
        {
            // Swings the bridge over one second; AssignDefultValue turns it back.
            iTween.RotateTo(Bridge1Level8, new Vector3(-0.353f, -0.128f, -64.956f), 1.0f);
        }

        if (coll.gameObject.name == "Level8Road2")
        {
            // Each Level8 road becomes the parent, so this object rides whichever road it entered
            // last.
            this.gameObject.transform.SetParent(coll.gameObject.transform);
        }
        if (coll.gameObject.name == "Level8Road3")
        {
            this.gameObject.transform.SetParent(coll.gameObject.transform);
        }
        if (coll.gameObject.name == "Level8Road4")
        {
            this.gameObject.transform.SetParent(coll.gameObject.transform);
        }
        if (coll.gameObject.name == "Level8Road5")
        {
            this.gameObject.transform.SetParent(coll.gameObject.transform);
        }
        if (coll.gameObject.name == "Level8Road6")
        {
            this.gameObject.transform.SetParent(coll.gameObject.transform);
        }
        if (coll.gameObject.name == "Level8Road7")
        {
            this.gameObject.transform.SetParent(coll.gameObject.transform);
        }
        if (coll.gameObject.name == "Level8Road8")
        {
            this.gameObject.transform.SetParent(coll.gameObject.transform);
        }
        if (coll.gameObject.name == "Level8Road9")
        {
            this.gameObject.transform.SetParent(coll.gameObject.transform);
        }



        else if (coll.gameObject.name == "Level10Road23")
        {
            Debug.Log("helloooooo");
            StartCoroutine(Road23Process(coll.gameObject));
        }
        else if (coll.gameObject.name == "Level10Road24")
        {
            StartCoroutine(Road24Process(coll.gameObject));
        }
        else if (coll.gameObject.name == "Level10Road25")
        {
            StartCoroutine(Road25Process(coll.gameObject));
        }
        else if (coll.gameObject.name == "Level10Road26")
        {
            StartCoroutine(Road26Process(coll.gameObject));
        }
        else if (coll.gameObject.name == "Level10Road27")
        {
            StartCoroutine(Road27Process(coll.gameObject));
        }
        else if (coll.gameObject.name == "Level10Road28")
        {
            // Level10Road28 reuses Road27Process; the five Road coroutines have the same body
            // apart from a log line.
            StartCoroutine(Road27Process(coll.gameObject));
        }



    }
    /// <summary>
    /// Waits one second, then rotates the object to 16.2 degrees around z over two seconds.
    /// </summary>
    IEnumerator RotateEnimyLevel9(GameObject obj)
    {
        yield return new WaitForSeconds(1.0f);
        iTween.RotateTo(obj, new Vector3(0, 0, 16.2f), 2.0f);
    }

    /// <summary>
    /// Runs one second after entering Track7. It detaches this object and disables Track7's
    /// collider so the trigger cannot be entered again.
    /// </summary>
    public void Level5Anim1()
    {
        this.gameObject.transform.SetParent(null);
        GameObject.Find("Track7").GetComponent<BoxCollider2D>().enabled = false;
        animator.SetTrigger("IsLevel5Anim1");
    }
    /// <summary>
    /// Moves this object under PlayerParentLevel3Anim1 and starts the second part of the Level3
    /// animation; nothing in this class calls it.
    /// </summary>
    public void Level3anim1_aftercallThisMethod()
    {
        this.gameObject.transform.SetParent(PlayerParentLevel3Anim1.transform);
        animator.SetTrigger("IsLevel3Anim2");
    }


    /// <summary>
    /// Clears triggers that were set but not yet consumed, so they cannot fire on a later
    /// transition. The IsReturnFrom triggers, the flags and parenting are left unchanged.
    /// </summary>
    public void ResetAnimation()
    {
        animator.ResetTrigger("IsLevel1Anim1");
        animator.ResetTrigger("IsLevel2Anim2");
        animator.ResetTrigger("IsLevel2Anim1");
        animator.ResetTrigger("IsLevel3Anim1");
        animator.ResetTrigger("IsLevel3Anim2");
        animator.ResetTrigger("IsLevel4Anim1");
        animator.ResetTrigger("IsLevel5Anim1");
    }
}
