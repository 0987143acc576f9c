/*
 * Destroys the attached GameObject one second after the component starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArcReactor_EmitterDestructor : MonoBehaviour {
    public ParticleSystem partSystem;
    
    /// <summary>
    /// Unity runs this Start as a coroutine, so the wait doesn't block frames.
    /// </summary>
    private IEnumerator Start() {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }
    
    private void Update() {
    }
}
