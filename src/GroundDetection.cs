/*
 * Adds this wheel to the shared PlayerController.groundedWheels while it touches a Road-tagged
 * object, and kills the rider on contact with an Enemy-tagged object during play.
 */
using UnityEngine;

public class GroundDetection : MonoBehaviour
{

    /// <summary>
    /// Keeps each wheel's share of groundedWheels to at most one, so Enter and Stay on a road can't
    /// count it twice; Exit takes it back off.
    /// </summary>
    bool alreadyGrounded;
    bool isDead;

    // Use this for initialization
    void Start()
    {

        alreadyGrounded = false;
    }

    void Update()
    {
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "Road" && !alreadyGrounded)
        {
            PlayerController.groundedWheels++;
            alreadyGrounded = true;
        }
        else if (collision.transform.tag == "Enemy")
        {
            // Checking isDead and the GAME state together stops Die from running twice or outside
            // play.
            if (!PlayerController.isDead && GameController.gameState == GameController.GameState.GAME)
            {
                Debug.Log("Dead");
                GetComponentInParent<PlayerController>().Die();
            }

        }
    }
    void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.transform.tag == "Road" && !alreadyGrounded)
        {
            PlayerController.groundedWheels++;
            alreadyGrounded = true;
        }
    }
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.transform.tag == "Road" && alreadyGrounded)
        {
            PlayerController.groundedWheels--;
            alreadyGrounded = false;
        }
    }
}
