/*
 * Sets whether this particle system emits from mode: once at Start, and also on every enable when
 * type is set.
 */
using UnityEngine;

public class activateParticle : MonoBehaviour {

    public ParticleSystem myParticle;
    public bool mode; //Activate or Disable
    public bool type; //If enable call OnEnable of this script

    // Use this for initialization
    void Start()
    {
        myParticle = GetComponent<ParticleSystem>();
        if (myParticle)
        {
            ParticleSystem.EmissionModule emissionModule = myParticle.emission; //Variable is value
            emissionModule.enabled = mode;
        }
    }

    void OnEnable()
    {
        if (type)
        {
            // OnEnable runs before Start on first activation, so the particle system may not be
            // cached yet.
            if (!myParticle)
                myParticle = GetComponent<ParticleSystem>();

            if (myParticle)
            {
                ParticleSystem.EmissionModule emissionModule = myParticle.emission; //Variable is value
                emissionModule.enabled = mode;
            }
        }
    }
}
