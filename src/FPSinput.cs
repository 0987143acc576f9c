using UnityEngine;
using UnityEngine.UI;

public class FPSinput : MonoBehaviour
{

	FPScontroller motor;
	bool skok = false;
	bool beh= false;
	Vector3 directionVector;

	public UISlider SliderLook;
	private float LookSensitivity;


	void Start()
	{
		// get a reference to the motor
		motor = GetComponent<FPScontroller>();

		// set ETC input axis use character's transform
		//  - Joystick direction will be relative to transform
		ETCInput.SetAxisDirecTransform("HorizontalLook", transform);
		ETCInput.SetAxisDirecTransform("VerticalLook", motor.lookObj.transform);
		LookSensitivity = PlayerPrefs.GetFloat("LookSensitivity");

		SliderLook.value = LookSensitivity;

		SliderLookEvent();
	}

	public void SliderLookEvent()
	{
		// Keeps the saved and shown sensitivity at 0.01 or above. On a first run PlayerPrefs
		// returns 0, which would otherwise leave look input dead.
		if(LookSensitivity < 0.01f || SliderLook.value < 0.01f)
        {
			LookSensitivity = 0.01f;

			SliderLook.value = 0.01f;
        }
		ETCInput.SetAxisSensitivity("HorizontalLook", SliderLook.value * 50);
		ETCInput.SetAxisSensitivity("VerticalLook", SliderLook.value * 50);

		PlayerPrefs.SetFloat("LookSensitivity", SliderLook.value);

		// Weapons read the same sensitivity, 50 times the slider value.
		WeaponManager.Look = ETCInput.GetAxisSensitivity("HorizontalLook");
	}
	

	void LateUpdate()
	{
		// synthesize movement direction into a Vector3 using ETC analog values
		if (beh == true)
		{
			// While run is held, input always moves straight forward and ignores the stick axes.
			directionVector = new Vector3(0, 0, 1);
			motor.inputRun = true;
		}
		else
		{
			directionVector = new Vector3(ETCInput.GetAxis("Horizontal"), 0, ETCInput.GetAxis("Vertical"));
			motor.inputRun = Input.GetKey(KeyCode.LeftShift);
		}

		// make input more sensitive near the edges of the joystick
		if (directionVector != Vector3.zero)
		{
			// Rescales the vector so its length is the square of the stick deflection, capped at
			// 1. A half-tilt of 0.5 gives length 0.25, and a full tilt gives 1.
			float directionLength = directionVector.magnitude;
			directionVector = directionVector / directionLength;
			directionLength = Mathf.Min(1f, directionLength);
			directionLength = directionLength * directionLength;
			directionVector = directionVector * directionLength;
		}
		// feed the desired direction through to the controller
		motor.inputMoveDirection = transform.rotation * directionVector;

		// use input to set the jump/crouch/prone triggers in the motor
		motor.inputJump = Input.GetKeyDown(KeyCode.Space);
		motor.inputCrouch = Input.GetKeyDown(KeyCode.C);
		motor.inputProne = Input.GetKeyDown(KeyCode.LeftControl);
		// The held jump button forces a jump every frame it stays down, unlike the one-frame Space
		// key press.
		if(skok)
        {
			motor.inputJump = true;
        }
	}

	public void skokZacatek()
    {
		skok = true;
    }

	public void skokKonec()
	{
		skok = false;
	}

	public void behZacatek()
	{
		beh = true;
		// Turns the joystick off while running so it cannot be dragged during the forced forward
		// move.
		ETCInput.SetControlActivated("Joystick", false);
	}

	public void behKonec()
	{
		beh = false;
		ETCInput.SetControlActivated("Joystick", true);
	}

}
