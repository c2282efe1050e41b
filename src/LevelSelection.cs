/*
 * Drives the mission-select screen: on enable it fades the black overlay out and shows the
 * "PlayerCoins" balance, and Start locks every mission button above the "Mission" pref. Buttons
 * 0–9 sit on Panel1 and 10–19 on Panel2, and the left/right handlers swap panels while scaling the
 * matching buttons back in. Choosing a mission stores its index in "MS" and loads a scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
	/// <summary>
	/// Mission buttons indexed by mission number; Start and the panel handlers reach index 19, so
	/// at least 20 entries are expected.
	/// </summary>
	public GameObject[] Buttons;
	public GameObject Current;
	public GameObject Next;
	public GameObject Back;
	public GameObject BlackScreen;
	public GameObject loading;
	public GameObject Panel1;
	public GameObject Panel2;
	public GameObject animatedLoading;



	// Use this for initialization
	void OnEnable()
	{
		LeanTween.alpha (BlackScreen.GetComponent<RectTransform> (), 0, 0.25f);
		// The delay matches the 0.25 s fade, so the overlay is deactivated only once it has faded
		// out.
		Invoke ("DisableBlackScreen", 0.25f);
		PlayerCoin = PlayerPrefs.GetInt ("PlayerCoins");
		userCoin.text = PlayerCoin.ToString ();

		for (int i = 0; i < Buttons.Length; i++) {
			LeanTween.scale (Buttons [i], new Vector3 (0, 0, 0), 0.2f);
		}

		for (int i = 0; i < Buttons.Length; i++) {
			LeanTween.scale (Buttons [i], new Vector3 (1, 1, 1), 0.2f);
		}
	}

	private void DisableBlackScreen()
	{
		BlackScreen.SetActive (false);
	}


	private int PlayerCoin;
	public Text userCoin;

	IEnumerator Start()
	{
		PlayerCoin = PlayerPrefs.GetInt ("PlayerCoins");
		userCoin.text = PlayerCoin.ToString ();
		missionUnlocked = PlayerPrefs.GetInt ("Mission");
		yield return new WaitForSeconds (0.1f);

		// Disables clicking on every button above the unlocked index: with Mission = 3, buttons
		// 4–19 stop responding and 0–3 stay usable; a value of 19 or more disables none.
		for (int i = 19; i > missionUnlocked ; i--) {
			Buttons [i].GetComponent<Button> ().enabled = false;
		}
		// Hides child 1 of each unlocked button, 0 through missionUnlocked (0–3 when Mission = 3),
		// so "Mission" must stay below Buttons.Length.
		for (int i = 0; i < missionUnlocked + 1; i++) {
			Buttons [i].transform.GetChild (1).gameObject.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update()
	{
		
	}

	public void OnClickNext()
	{
		Current.SetActive (false);
		BlackScreen.SetActive (true);
		LeanTween.alpha (BlackScreen.GetComponent<RectTransform> (), 255, 0.25f);
		Next.SetActive (true);
	}


	/// <summary>
	/// Same hand-over as OnClickNext but towards Back, and it also turns on the animated loading
	/// object.
	/// </summary>
	public void OnClickBack()
	{
		Current.SetActive (false);
		BlackScreen.SetActive (true);
		animatedLoading.SetActive (true);
		LeanTween.alpha (BlackScreen.GetComponent<RectTransform> (), 255, 0.25f);
		Back.SetActive (true);
	}

	private int missionUnlocked;

	public void OnClickRight()
	{
		// Collapses all buttons, then grows only 10–19, the ones on Panel2.
		Panel1.SetActive (false);
		for (int i = 0; i < Buttons.Length; i++) {
			LeanTween.scale (Buttons [i], new Vector3 (0, 0, 0), 0.2f);
		}
		Panel2.SetActive (true);
		for (int i = 10; i < 20; i++) {
			LeanTween.scale (Buttons [i], new Vector3 (1, 1, 1), 0.2f);
		}
	}

	/// <summary>
	/// Mirror of OnClickRight: returns to Panel1 and grows only buttons 0–9.
	/// </summary>
	public void OnClickLeft()
	{
		Panel2.SetActive (false);

		for (int i = 0; i < Buttons.Length; i++) {
			LeanTween.scale (Buttons [i], new Vector3 (0, 0, 0), 0.2f);
		}
		
		Panel1.SetActive (true);

		for (int i = 0; i < 10; i++) {
			LeanTween.scale (Buttons [i], new Vector3 (1, 1, 1), 0.2f);
		}
	}

	/// <summary>
	/// Maps the string argument "0"–"19" to the same integer in "MS", loads build index 1 for
	/// missions 0–15 and build index 0 for 16–19. Any other string matches no branch, so nothing is
	/// saved or loaded.
	/// </summary>
	public void OnClickPlayMission(string mission)
	{
		if (mission == "0") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 0);
			SceneManager.LoadScene (1);
		} else if (mission == "1") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 1);
			SceneManager.LoadScene (1);
		} else if (mission == "2") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 2);
			SceneManager.LoadScene (1);
		} else if (mission == "3") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 3);
			SceneManager.LoadScene (1);
		} else if (mission == "4") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 4);
			SceneManager.LoadScene (1);
		} else if (mission == "5") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 5);
			SceneManager.LoadScene (1);
		} else if (mission == "6") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 6);
			SceneManager.LoadScene (1);
		} else if (mission == "7") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 7);
			SceneManager.LoadScene (1);
		} else if (mission == "8") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 8);
			SceneManager.LoadScene (1);
		} else if (mission == "9") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 9);
			SceneManager.LoadScene (1);
		} else if (mission == "10") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 10);
			SceneManager.LoadScene (1);
		} else if (mission == "11") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 11);
			SceneManager.LoadScene (1);
		} else if (mission == "12") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 12);
			SceneManager.LoadScene (1);
		} else if (mission == "13") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 13);
			SceneManager.LoadScene (1);
		} else if (mission == "14") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 14);
			SceneManager.LoadScene (1);
		} else if (mission == "15") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 15);
			SceneManager.LoadScene (1);
		} else if (mission == "16") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 16);
			SceneManager.LoadScene (0);
		} else if (mission == "17") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 17);
			SceneManager.LoadScene (0);
		} else if (mission == "18") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 18);
			SceneManager.LoadScene (0);
		} else if (mission == "19") {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("MS", 19);
			SceneManager.LoadScene (0);
		}
		// Runs whichever branch ran, even when none matched; SceneManager.LoadScene completes on a
		// later frame, so this call still executes here.
		ADManager._instance.showInsert ();
	}


}
