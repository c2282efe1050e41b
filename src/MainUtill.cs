/*
 * Runs the main menu: Start seeds default values for the persistent keys the screens read (coins,
 * mission progress, selected vehicle and mission, control and sound options, per-vehicle unlock
 * flags) and can jump straight to vehicle selection when the "Next" flag is set. The rest are
 * button handlers that toggle panels and play clips on a shared AudioSource. Other screens request
 * the purchase sound through the static PlayBuySound flag, which Update consumes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainUtill : MonoBehaviour
{

	public GameObject animatedLoading;
	public static bool PlayBuySound;
	public AudioClip[] ACC;
	public AudioSource AS;

	public GameObject VehicalSelection;
	public GameObject mainmenu;
	public GameObject shopobj;

	public GameObject BlackScreen;

	// Use this for initialization
	void Start()
	{
		// "Next" is a one-shot flag: it is cleared before use so only the next menu load skips
		// straight to VehicalSelection.
		if (PlayerPrefs.GetInt("Next") == 1) {
			PlayerPrefs.SetInt ("Next", 0);
			mainmenu.SetActive (false);
			VehicalSelection.SetActive (true);
		}

		if (!PlayerPrefs.HasKey ("ASD119")) {
			PlayerPrefs.SetInt("ASD119",0);
		}
		if (!PlayerPrefs.HasKey("Control"))
		{
			PlayerPrefs.SetInt("Control", 0);
		}

		if (!PlayerPrefs.HasKey("Sound"))
		{
			PlayerPrefs.SetInt("Sound", 0);
		}

		if (!PlayerPrefs.HasKey("VS"))
		{
			PlayerPrefs.SetInt("VS", 0);
		}

		if (!PlayerPrefs.HasKey("MS"))
		{
			PlayerPrefs.SetInt("MS", 0);
		}
		if (!PlayerPrefs.HasKey("ML"))
		{
			PlayerPrefs.SetInt("ML", 0);
		}

		// Both branches write 1, so vehicle 0 is marked unlocked on every start whatever was
		// stored.
		if (PlayerPrefs.HasKey("V0L"))
		{
			PlayerPrefs.SetInt("V0L", 1);
		}
		else
		{
			PlayerPrefs.SetInt("V0L", 1);
		}


		if (!PlayerPrefs.HasKey("V1L"))
		{
			PlayerPrefs.SetInt("V1L", 0);
		}

		if (!PlayerPrefs.HasKey("V2L"))
		{
			PlayerPrefs.SetInt("V2L", 0);
		}

		if (!PlayerPrefs.HasKey("V3L"))
		{
			PlayerPrefs.SetInt("V3L", 0);
		}

		if (!PlayerPrefs.HasKey("V4L"))
		{
			PlayerPrefs.SetInt("V4L", 0);
		}

		if (!PlayerPrefs.HasKey("V5L"))
		{
			PlayerPrefs.SetInt("V5L", 0);
		}

		if (!PlayerPrefs.HasKey("V6L"))
		{
			PlayerPrefs.SetInt("V6L", 0);
		}

		if (!PlayerPrefs.HasKey("V7L"))
		{
			PlayerPrefs.SetInt("V7L", 0);
		}

		if (!PlayerPrefs.HasKey("Mission"))
		{
			PlayerPrefs.SetInt("Mission", 0);
		}


		if (!PlayerPrefs.HasKey("PlayerCoins"))
		{
			PlayerPrefs.SetInt("PlayerCoins", 0);
		}

	}
	// Update is called once per frame
	void Update()
	{
		// Clearing the flag before playing means each request plays the sound once, at most once
		// per frame.
		if (PlayBuySound == true) {
			PlayBuySound = false;
			OnBuySound ();
		}
	}

	public void DisableGameObject(GameObject Target)
	{
		Target.SetActive(false);
	}

	public void EnableGameObject(GameObject Target)
	{
		Target.SetActive(true);
	}




	public GameObject Exit;
	public GameObject Setting;

	public void OnClickExit()
	{
		Exit.SetActive(true);
	}

	public void OnClickSetting()
	{
		Setting.SetActive(true);
	}

	public void OnClickMoreGames()
	{
	}

	public void OnClickRatesUs()
	{
	}

	public void OnClickYes()
	{
		Application.Quit();
	}

	public void OnBtnClickSound()
	{
		// ACC[0] is the button-click clip and ACC[1] the purchase clip, so ACC needs at least two
		// entries.
		AS.clip = ACC [0];
		AS.Play ();
	}

	public void OnBuySound()
	{
		AS.clip = ACC [1];
		AS.Play ();
	}

	public void OnClickShop()
	{
		shopobj.SetActive (true);
	}

	public void ShowShopFromVehicle()
	{
		animatedLoading.SetActive(true);
		shopobj.SetActive (true);
	}

	public void OnExitShop()
	{
		animatedLoading.SetActive(true);
		shopobj.SetActive (false);
	}

	public void ShowAdds(GameObject obj)
	{
		obj.SetActive (true);
	}

}
