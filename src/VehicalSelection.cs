/*
 * Runs the vehicle-selection screen: the left/right handlers step BusNumber through vehicles 0–7,
 * showing one object from Busues at a time and refreshing the price and the lock overlay from the
 * per-vehicle "V{n}L" pref. Every frame Update eases four stat bars toward the values for the
 * current vehicle. Buying deducts the price from "PlayerCoins", sets the vehicle's unlock flag and
 * signals MainUtill to play the purchase sound, while a watched video can add coins. OnClickNext
 * stores the chosen index in "VS" before moving on.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicalSelection : MonoBehaviour
{
	public GameObject Current;
	public GameObject Next;
	public GameObject Back;
	public GameObject BlackScreen;
	/// <summary>
	/// One object per vehicle; the left/right handlers deactivate the old index and activate the
	/// new one.
	/// </summary>
	public GameObject[] Busues;
	public GameObject insufficent;
	/// <summary>
	/// Index of the vehicle on show, kept in 0–7 by the left/right handlers; it selects from
	/// Busues, the stat arrays and VehicalPrices, so each needs at least eight entries.
	/// </summary>
	private int BusNumber;
	public Text userCoin;
	public Image Speed;
	public Image Acceleration;
	public Image Hand;
	public Image Power;
	public Text priceTxt;
	public GameObject Lock;
	public GameObject UnlockBtn;

	/// <summary>
	/// Target fill amounts per vehicle for the four stat bars, indexed by BusNumber.
	/// </summary>
	public float[] SpeedArr;
	public float[] ACCArr;
	public float[] HandArr;
	public float[] PowerArr;
	public int[] VehicalPrices;

	// Use this for initialization
	void OnEnable()
	{
		LeanTween.alpha (BlackScreen.GetComponent<RectTransform> (), 0, 0.25f);
		Invoke ("DisableBlackScreen", 0.25f);
	}

	private void DisableBlackScreen()
	{
		BlackScreen.SetActive (false);
	}

	private int playercoins;

	private void Start()
	{
		playercoins = PlayerPrefs.GetInt ("PlayerCoins");
		userCoin.text = playercoins.ToString ();
	}

	// Update is called once per frame
	void Update()
	{
		// Moves each bar 0.01 per frame toward its target. It only shrinks while above target +
		// 0.015 but grows until it reaches the target, so a bar settles between target and target
		// + 0.015: with target 0.5, a bar at 0.8 stops near 0.51 and one at 0.2 climbs to about
		// 0.5. The speed depends on frame rate.
		if (Speed.fillAmount > SpeedArr[BusNumber] && Speed.fillAmount > (SpeedArr[BusNumber] + 0.015f)) {
			Speed.fillAmount -= 0.01f;
		}else if (Speed.fillAmount < SpeedArr[BusNumber] && Speed.fillAmount < (SpeedArr[BusNumber] + 0.015f)) {
			Speed.fillAmount += 0.01f;
		}

		if (Acceleration.fillAmount > ACCArr[BusNumber] && Acceleration.fillAmount > (ACCArr[BusNumber] + 0.015f)) {
			Acceleration.fillAmount -= 0.01f;
		}else if (Acceleration.fillAmount < ACCArr[BusNumber] && Acceleration.fillAmount < (ACCArr[BusNumber] + 0.015f)) {
			Acceleration.fillAmount += 0.01f;
		}

		if (Hand.fillAmount > HandArr[BusNumber] && Hand.fillAmount > (HandArr[BusNumber] + 0.015f)) {
			Hand.fillAmount -= 0.01f;
		}else if (Hand.fillAmount < HandArr[BusNumber] && Hand.fillAmount < (HandArr[BusNumber] + 0.015f)) {
			Hand.fillAmount += 0.01f;
		}

		if (Power.fillAmount > PowerArr[BusNumber] && Power.fillAmount > (PowerArr[BusNumber] + 0.015f)) {
			Power.fillAmount -= 0.01f;
		}else if (Power.fillAmount < PowerArr[BusNumber] && Power.fillAmount < (PowerArr[BusNumber] + 0.015f)) {
			Power.fillAmount += 0.01f;
		}



	}
	public void OnClickNext()
	{
		// Saves the chosen vehicle under "VS" before leaving the screen.
		PlayerPrefs.SetInt("VS",BusNumber);
		Current.SetActive(false);
		BlackScreen.SetActive (true);
		animatedLoading.SetActive (true);
		LeanTween.alpha (BlackScreen.GetComponent<RectTransform> (), 255, 0.25f);
		Next.SetActive (true);
	}
	public GameObject animatedLoading;

	public void OnClickBack()
	{
		Current.SetActive(false);
		BlackScreen.SetActive (true);
		animatedLoading.SetActive (true);
		LeanTween.alpha (BlackScreen.GetComponent<RectTransform> (), 255, 0.25f);
		Back.SetActive (true);
	}

	public void OnClickLeft()
	{
		// At vehicle 0 nothing moves; the lock is hidden and the price refreshed, treating vehicle
		// 0 as owned, which matches MainUtill writing V0L = 1.
		if (BusNumber == 0)
		{
			UnlockBtn.SetActive(false);
			Lock.SetActive(false);
			priceTxt.text = VehicalPrices[BusNumber].ToString();
		}
		else  if (BusNumber == 1)
		{
			// Stepping back to vehicle 0 hides the lock without reading V0L.
			Busues[BusNumber].SetActive(false);
			BusNumber--;
			Busues[BusNumber].SetActive(true);
			vehicleKey = "V" + BusNumber + "L";
			Lock.SetActive(false);
			UnlockBtn.SetActive(false);
			priceTxt.text = VehicalPrices[BusNumber].ToString();
		}
		else if (BusNumber == 2)
		{
			Busues[BusNumber].SetActive(false);
			BusNumber--;
			Busues[BusNumber].SetActive(true);
			// Builds the unlock key for the new index, e.g. BusNumber 1 gives "V1L"; a stored 0
			// shows the lock and unlock button, anything else hides them.
			vehicleKey = "V" + BusNumber + "L";

			if (PlayerPrefs.GetInt(vehicleKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices[BusNumber].ToString();
		}
		else if (BusNumber == 3)
		{
			Busues[BusNumber].SetActive(false);
			BusNumber--;
			Busues[BusNumber].SetActive(true);
			vehicleKey = "V" + BusNumber + "L";

			if (PlayerPrefs.GetInt(vehicleKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices[BusNumber].ToString();
		}
		else if (BusNumber == 4)
		{
			Busues[BusNumber].SetActive(false);
			BusNumber--;
			Busues[BusNumber].SetActive(true);
			vehicleKey = "V" + BusNumber + "L";

			if (PlayerPrefs.GetInt(vehicleKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices[BusNumber].ToString();
		}
		else if (BusNumber == 5)
		{
			Busues[BusNumber].SetActive(false);
			BusNumber--;
			Busues[BusNumber].SetActive(true);
			vehicleKey = "V" + BusNumber + "L";

			if (PlayerPrefs.GetInt(vehicleKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices[BusNumber].ToString();
		}
		else if (BusNumber == 6)
		{
			Busues[BusNumber].SetActive(false);
			BusNumber--;
			Busues[BusNumber].SetActive(true);
			vehicleKey = "V" + BusNumber + "L";

			if (PlayerPrefs.GetInt(vehicleKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices[BusNumber].ToString();
		}
		else if (BusNumber == 7)
		{
			Busues[BusNumber].SetActive(false);
			BusNumber--;
			Busues[BusNumber].SetActive(true);
			vehicleKey = "V" + BusNumber + "L";

			if (PlayerPrefs.GetInt(vehicleKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices[BusNumber].ToString();
		}
	}

	public void OnClickRight()
	{
		// Branches 0–6 step one vehicle forward and refresh lock and price from "V{n}L"; at 7
		// there is no further vehicle, so only vehicle 7's lock and price are refreshed.
		if (BusNumber == 0)
		{
			Busues[BusNumber].SetActive(false);
			BusNumber++;
			Busues[BusNumber].SetActive(true);
			vehicleKey = "V" + BusNumber + "L";

			if (PlayerPrefs.GetInt(vehicleKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices[BusNumber].ToString();
		}
		else if (BusNumber == 1)
		{
			Busues[BusNumber].SetActive(false);
			BusNumber++;
			Busues[BusNumber].SetActive(true);
			vehicleKey = "V" + BusNumber + "L";

			if (PlayerPrefs.GetInt(vehicleKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices[BusNumber].ToString();
		}
		else if (BusNumber == 2)
		{
			Busues[BusNumber].SetActive(false);
			BusNumber++;
			Busues[BusNumber].SetActive(true);
			vehicleKey = "V" + BusNumber + "L";

			if (PlayerPrefs.GetInt(vehicleKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices[BusNumber].ToString();
		}
		else if (BusNumber == 3)
		{
			Busues[BusNumber].SetActive(false);
			BusNumber++;
			Busues[BusNumber].SetActive(true);
			vehicleKey = "V" + BusNumber + "L";

			if (PlayerPrefs.GetInt(vehicleKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices[BusNumber].ToString();
		}
		else if (BusNumber == 4)
		{
			Busues[BusNumber].SetActive(false);
			BusNumber++;
			Busues[BusNumber].SetActive(true);
			vehicleKey = "V" + BusNumber + "L";

			if (PlayerPrefs.GetInt(vehicleKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices[BusNumber].ToString();
		}
		else if (BusNumber == 5)
		{
			Busues[BusNumber].SetActive(false);
			BusNumber++;
			Busues[BusNumber].SetActive(true);
			vehicleKey = "V" + BusNumber + "L";

			if (PlayerPrefs.GetInt(vehicleKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices[BusNumber].ToString();
		}
		else if (BusNumber == 6)
		{
			Busues[BusNumber].SetActive(false);
			BusNumber++;
			Busues[BusNumber].SetActive(true);
			vehicleKey = "V" + BusNumber + "L";

			if (PlayerPrefs.GetInt(vehicleKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices[BusNumber].ToString();
		}
		else if (BusNumber == 7)
		{
			vehicleKey = "V" + BusNumber + "L";

			if (PlayerPrefs.GetInt(vehicleKey) == 0) {
				Lock.SetActive (true);
				UnlockBtn.SetActive (true);
			} else {
				Lock.SetActive (false);
				UnlockBtn.SetActive (false);
			}
			priceTxt.text = VehicalPrices[BusNumber].ToString();
		}
	}

	/// <summary>
	/// Last unlock key built by the left/right handlers; OnclickBuy builds its own key from
	/// BusNumber.
	/// </summary>
	private string vehicleKey = "";

	public void OnclickBuy()
	{
		// Re-reads the balance so coins added elsewhere since Start are counted.
		playercoins = PlayerPrefs.GetInt ("PlayerCoins");
		print (BusNumber);

		// The equal and greater branches do the same, so any balance at or above the price buys:
		// with 5000 coins and a price of 3000, 2000 are saved, the "V{n}L" flag becomes 1 and the
		// lock is hidden. Below the price only the insufficent panel is shown and nothing is
		// saved.
		if (playercoins == VehicalPrices[BusNumber]) {
			playercoins -= VehicalPrices[BusNumber];
			PlayerPrefs.SetInt ("PlayerCoins", playercoins);
			// MainUtill's Update sees this static flag on its next frame and plays the purchase
			// clip.
			MainUtill.PlayBuySound = true;
			PlayerPrefs.SetInt ("V" + BusNumber + "L", 1);
			userCoin.text = playercoins.ToString ();
			Lock.SetActive (false);
			UnlockBtn.SetActive (false);
		} else if (playercoins > VehicalPrices[BusNumber]) {
			playercoins -= VehicalPrices[BusNumber];
			PlayerPrefs.SetInt ("PlayerCoins", playercoins);
			MainUtill.PlayBuySound = true;
			PlayerPrefs.SetInt ("V" + BusNumber + "L", 1);
			userCoin.text = playercoins.ToString ();
			Lock.SetActive (false);
			UnlockBtn.SetActive (false);
		} else {
			insufficent.SetActive (true);
		}
	}

	public void GetReward()
	{
		// Adds a fixed 2000 coins to the stored balance, e.g. 500 becomes 2500, and writes both
		// the label and the pref.
		playercoins = PlayerPrefs.GetInt ("PlayerCoins");
		playercoins = playercoins + 2000;
		userCoin.text = playercoins.ToString ();
		PlayerPrefs.SetInt ("PlayerCoins", playercoins);
	}

	public void SeeVideo()
	{
		// GetReward is wrapped in the first callback given to showVideo, so coins are added
		// whenever that callback is invoked, not at click time; null is passed as the second
		// argument.
		ADManager._instance.showVideo(() => GetReward(), null);
	}
}
