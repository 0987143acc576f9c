using UnityEngine;

/// <summary>
/// The player's script, on the object tagged Team2. It knows when the player stands at ammo and
/// refills the spare ammo of the weapons the player owns.
/// </summary>
public class PlayerDamageSolo : MonoBehaviour
{
	public bool nearAmmo;
	// Spare ammo of a weapon after a refill.
	private const int plnaZasoba = 90;

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Ammo")) { nearAmmo = true; }
	}

	void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Ammo")) { nearAmmo = false; }
	}

	/// <summary>
	/// Every owned slot of "zbrane2" to "zbrane9" gets a full reserve in the same slot of
	/// "naboje2Left" to "naboje9Left".
	/// </summary>
	public void doplnitnaboje()
	{
		for (int i = 2; i <= 9; i++)
		{
			bool[] zbrane = PlayerPrefsX.GetBoolArray("zbrane" + i);
			int[] naboje = PlayerPrefsX.GetIntArray("naboje" + i + "Left");
			for (int a = 0; a < zbrane.Length && a < naboje.Length; a++)
			{
				if (zbrane[a]) { naboje[a] = plnaZasoba; }
			}
			PlayerPrefsX.SetIntArray("naboje" + i + "Left", naboje);
		}
	}
}
