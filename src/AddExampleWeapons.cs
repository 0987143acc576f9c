/*
 * Feeds exampleWeapons into weaponSwitch at start, then each frame fades tip and moves weapon
 * focus with the arrow keys, wrapping from 0 to lastIndex and back.
 */
using UnityEngine;

public class AddExampleWeapons : MonoBehaviour
{

    [SerializeField]
    private SpaceD_WeaponSwitch weaponSwitch;
    [SerializeField]
    private GameObject[] exampleWeapons;

    [SerializeField]
    private UILabel tip;

    // Use this for initialization
    void Start()
    {
        if (weaponSwitch == null)
            return;
        foreach (GameObject weapon in exampleWeapons)
            weaponSwitch.AddWeapon(weapon);
    }

    // Update is called once per frame
    void Update()
    {
        if (weaponSwitch == null)
            return;
        UIPanel panel = weaponSwitch.transform.GetComponent<UIPanel>();
        if (tip != null && panel != null)
        {
            // Tip fades toward 1 only while the panel is fully hidden. Fade-in (rate 4) is slower
            // than fade-out (rate 10): at 60 fps, each fade-out frame covers about a sixth of the
            // remaining gap.
            tip.alpha = Mathf.Lerp(tip.alpha, panel.alpha == 0 ? 1 : 0, Time.deltaTime * (panel.alpha == 0 ? 4 : 10));
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (weaponSwitch.currentIndex > 0)
                weaponSwitch.FocusWeapon(weaponSwitch.currentIndex - 1);
            else
                weaponSwitch.FocusWeapon(weaponSwitch.lastIndex);
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (weaponSwitch.currentIndex < weaponSwitch.lastIndex)
                weaponSwitch.FocusWeapon(weaponSwitch.currentIndex + 1);
            else
                weaponSwitch.FocusWeapon(0);
        }
    }
}
