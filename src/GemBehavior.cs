/*
 * Turns a gem into a one-time pickup: ActivateParticles hides it, plays a sound and particles,
 * adds one to GameController.GEMS, and deactivates the object two seconds later.
 */
using UnityEngine;

public class GemBehavior : MonoBehaviour
{

    ParticleSystem thisParticleSystem;
    SpriteRenderer thisSpriteRenderer;

    bool collided;

    SoundsManager SM;

    void Start()
    {
        SM = GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundsManager>();
        thisParticleSystem = GetComponentInChildren<ParticleSystem>();
        thisSpriteRenderer = GetComponent<SpriteRenderer>();

    }

    void Update()
    {
      
    }
    public void ActivateParticles()
    {
        // The collider goes off first, so the gem can't be collected again while its particles
        // play.
        gameObject.GetComponent<PolygonCollider2D>().enabled = false;
        SM.PlayGemSound();
        thisSpriteRenderer.enabled = false;
        thisParticleSystem.Play();
        GameController.GEMS++;
        Invoke("DestroyGem", 2);
    }
    void DestroyGem()
    {
        gameObject.SetActive(false);
    }
}
