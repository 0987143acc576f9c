// Stand-in for the FPS kit: the motor's inputs and the weapons' look sensitivity. A plain stand-in.
using UnityEngine;

public class FPScontroller : MonoBehaviour
{
	public GameObject lookObj;
	public Vector3 inputMoveDirection;
	public bool inputRun, inputJump, inputCrouch, inputProne;
}

public class WeaponManager : MonoBehaviour
{
	public static float Look;
}
