/*
 * When clicked, refills ammo through the Team2 object's PlayerDamageSolo if its nearAmmo is set.
 * Otherwise it starts kameraOblek's viewOblek coroutine when viewOblek or openEnergyDoor is set,
 * plus unlockOblek for openEnergyDoor.
 */
using UnityEngine;

public class useButton : MonoBehaviour 
{
	public bool viewOblek;
	public bool openEnergyDoor;
	public cameraOblek kameraOblek;
	private PlayerDamageSolo skript;
	
    void Start()
    {
        // The lookup runs once, so an object tagged Team2 must already exist when Start runs.
        skript = GameObject.FindGameObjectWithTag("Team2").GetComponent<PlayerDamageSolo>();
    }

    void OnClick()
    {
        if (!skript.nearAmmo)
        {
            if (viewOblek)
                ViewOblekCamera();

            if (openEnergyDoor)
            {
                ViewOblekCamera();
                OpenEnergyDoor();
            }
        }
        else
        {
            skript.doplnitnaboje();
        }
    }
	
	public void ViewOblekCamera()
	{
		kameraOblek.StartCoroutine("viewOblek");
	}
	
	public void OpenEnergyDoor()
	{
		kameraOblek.StartCoroutine("unlockOblek");
	}
}
