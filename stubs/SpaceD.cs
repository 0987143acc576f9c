// Stand-in for the SpaceD UI kit: the step bar and the weapon switch. A plain stand-in.
using System.Collections.Generic;
using UnityEngine;

public class SpaceD_StepBar : MonoBehaviour
{
	public int step { get; private set; }
	public void SetStep(int step) => this.step = step;
}

public class SpaceD_WeaponSwitch : MonoBehaviour
{
	readonly List<GameObject> weapons = new List<GameObject>();
	public int currentIndex { get; private set; }
	public int lastIndex => weapons.Count - 1;

	public void AddWeapon(GameObject weapon) => weapons.Add(weapon);

	/// <summary>Focusing shows the switch's panel.</summary>
	public void FocusWeapon(int index)
	{
		currentIndex = index;
		GetComponent<UIPanel>().alpha = 1;
	}
}
