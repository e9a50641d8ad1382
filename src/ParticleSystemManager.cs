/*
 * Plays and stops three death particle systems, the first three children of the scene object named
 * "Die Particle Systems".
 */
using UnityEngine;

public class ParticleSystemManager : MonoBehaviour
{
    public GameObject ParticleSystem;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void PlayDieParticleSystems()
    {
        // The object is looked up on each play and kept in the field, so Stop does nothing until
        // Play has run once.
        ParticleSystem =  GameObject.Find("Die Particle Systems");
        ParticleSystem.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
        ParticleSystem.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
        ParticleSystem.transform.GetChild(2).GetComponent<ParticleSystem>().Play();

    }
    public void StopDieParticleSystems()
    {
        if (ParticleSystem!=null)
        {
            ParticleSystem.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
            ParticleSystem.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
            ParticleSystem.transform.GetChild(2).GetComponent<ParticleSystem>().Stop();
        }
    }
   
}
