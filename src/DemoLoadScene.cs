/*
 * Loads the scene named in sceneName when LoadScene is called, and skips a null or empty name.
 */
using UnityEngine;

public class DemoLoadScene : MonoBehaviour
{

    public string sceneName = string.Empty;

    public void LoadScene()
    {
        if (!string.IsNullOrEmpty (sceneName))
        {
			Application.LoadLevel (sceneName);
        }
    }

}
