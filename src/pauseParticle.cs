/*
 * Five seconds after start, clears looping on every ParticleSystem here and in children, so each
 * stops after its current cycle.
 */
using UnityEngine;
using System.Collections;

public class pauseParticle : MonoBehaviour
{
    private ParticleSystem particles;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(5);
        ParticleSystem[] children = GetComponentsInChildren<ParticleSystem>(); // Hledame deti (child GO)
        foreach (ParticleSystem child in children)
        {
            child.loop = false; // a vypinaáme jim loop
        }
    }
}
