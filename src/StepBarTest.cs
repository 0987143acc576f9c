/*
 * Drives a SpaceD_StepBar on the same object from step 5 down to 0 and back up to 4, with
 * stepDelay seconds between steps, and repeats forever. If no bar is found, the component disables
 * itself.
 */
using UnityEngine;
using System.Collections;

public class StepBarTest : MonoBehaviour {

    SpaceD_StepBar bar;
    public float stepDelay = 0.5f;

	// Use this for initialization
	void Start () 
    {
        bar = GetComponent<SpaceD_StepBar>();
        if (bar == null)
        {
            enabled = false;
            return;
        }
        StartCoroutine("FillProgress");
	}

    IEnumerator FillProgress()
    {
        bar.SetStep(5);
        yield return new WaitForSeconds(stepDelay);
        bar.SetStep(4);
        yield return new WaitForSeconds(stepDelay);
        bar.SetStep(3);
        yield return new WaitForSeconds(stepDelay);
        bar.SetStep(2);
        yield return new WaitForSeconds(stepDelay);
        bar.SetStep(1);
        yield return new WaitForSeconds(stepDelay);
        bar.SetStep(0);
        yield return new WaitForSeconds(stepDelay);
        bar.SetStep(1);
        yield return new WaitForSeconds(stepDelay);
        bar.SetStep(2);
        yield return new WaitForSeconds(stepDelay);
        bar.SetStep(3);
        yield return new WaitForSeconds(stepDelay);
        bar.SetStep(4);
        yield return new WaitForSeconds(stepDelay);

        // Restarting by name begins a new cycle at step 5, so one loop is ten steps long, e.g. 5
        // seconds at the default delay.
        StartCoroutine("FillProgress");
    }
}
