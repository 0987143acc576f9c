// Stand-in for Easy Touch Controls: the named virtual axes and controls. A plain stand-in.
using System.Collections.Generic;
using UnityEngine;

public static class ETCInput
{
	class Axis
	{
		public Transform directTransform;
		public float sensitivity, value;
	}

	static readonly Dictionary<string, Axis> axes = new Dictionary<string, Axis>();
	static readonly Dictionary<string, bool> activated = new Dictionary<string, bool>(), visible = new Dictionary<string, bool>();

	static Axis Get(string axisName)
	{
		if (!axes.TryGetValue(axisName, out Axis axis)) axes[axisName] = axis = new Axis();
		return axis;
	}

	/// <summary>The stick's direction is taken relative to this transform.</summary>
	public static void SetAxisDirecTransform(string axisName, Transform transform) => Get(axisName).directTransform = transform;
	public static void SetAxisSensitivity(string axisName, float sensitivity) => Get(axisName).sensitivity = sensitivity;
	public static float GetAxisSensitivity(string axisName) => Get(axisName).sensitivity;
	/// <summary>What a virtual stick does when the player drags it.</summary>
	public static void SetAxis(string axisName, float value) => Get(axisName).value = value;
	public static float GetAxis(string axisName) => Get(axisName).value;

	public static void SetControlActivated(string controlName, bool activated)
	{
		ETCInput.activated[controlName] = activated;
		// Each change is printed and added to Host.Log, which the real Easy Touch Controls does
		// not do.
		Host.Say("control " + controlName + (activated ? " on" : " off"));
	}
	public static bool GetControlActivated(string controlName) => !activated.TryGetValue(controlName, out bool on) || on;

	public static void SetControlVisible(string controlName, bool visible)
	{
		ETCInput.visible[controlName] = visible;
		Host.Say("control " + controlName + (visible ? " shown" : " hidden"));
	}
	public static bool GetControlVisible(string controlName) => !visible.TryGetValue(controlName, out bool shown) || shown;

	internal static void Reset()
	{
		axes.Clear();
		activated.Clear();
		visible.Clear();
	}
}
