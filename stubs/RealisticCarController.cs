// Stand-in for Realistic Car Controller, the car physics package: a car whose control input can be
// switched off, and the shared settings that pick the mobile controller.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool canControl = true;
}

public class RCC_Settings
{
	public static readonly RCC_Settings Instance = new RCC_Settings();
	public MobileController mobileController;

	public enum MobileController
	{
		TouchScreen,
		Gyro,
		SteeringWheel
	}
}
