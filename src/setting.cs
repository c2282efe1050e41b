/*
 * Keeps the control-scheme and sound options: each button handler updates its tick or toggle
 * objects, saves the choice in the "Control" or "Sound" pref and applies it at once. Start replays
 * the saved choice through the same handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class setting : MonoBehaviour
{
	public GameObject SoundOn;
	public GameObject SoundOf;
	public GameObject OnClickUI;
	public GameObject OnClickSteering;
	public GameObject OnClickTilt;

	public GameObject UITick;
	public GameObject SteeringTick;
	public GameObject TiltTick;

	private void Start()
	{
		// "Control" 0, 1 and 2 map to touch buttons, steering wheel and gyro; any other value
		// leaves the ticks and RCC_Settings unchanged.
		if (PlayerPrefs.GetInt("Control") == 0)
		{
			OnClickUiButton();
		}
		else if (PlayerPrefs.GetInt("Control") == 1)
		{
			OnClickSteeringButton();
		}
		else if (PlayerPrefs.GetInt("Control") == 2)
		{
			OnClickTiltButton();
		}

		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			OnClickSoundon();
		}
		else if (PlayerPrefs.GetInt("Sound") == 1)
		{
			OnClickSoundof();
		}
	}

	void Update()
	{

	}

	public void OnClickUiButton()
	{
		UITick.SetActive(true);
		SteeringTick.SetActive(false);
		TiltTick.SetActive(false);
		PlayerPrefs.SetInt("Control", 0);
		RCC_Settings.Instance.mobileController = RCC_Settings.MobileController.TouchScreen;
	}

	public void OnClickSteeringButton()
	{
		UITick.SetActive(false);
		SteeringTick.SetActive(true);
		TiltTick.SetActive(false);
		PlayerPrefs.SetInt("Control", 1);
		RCC_Settings.Instance.mobileController = RCC_Settings.MobileController.SteeringWheel;
	}

	public void OnClickTiltButton()
	{
		UITick.SetActive(false);
		SteeringTick.SetActive(false);
		TiltTick.SetActive(true);
		PlayerPrefs.SetInt("Control", 2);
		RCC_Settings.Instance.mobileController = RCC_Settings.MobileController.Gyro;
	}

	/// <summary>
	/// Sound on shows the SoundOf object, so the visible toggle offers the opposite state;
	/// AudioListener.volume is the global listener volume.
	/// </summary>
	public void OnClickSoundon()
	{
		SoundOf.SetActive(true);
		SoundOn.SetActive(false);
		PlayerPrefs.SetInt("Sound", 0);
		
		
		AudioListener.volume = 1f;
	}

	public void OnClickSoundof()
	{
		SoundOf.SetActive(false);
		SoundOn.SetActive(true);
		PlayerPrefs.SetInt("Sound", 1);
		
		AudioListener.volume = 0f;
	}
}
