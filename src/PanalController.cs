/*
 * Fades a panel's black overlay out on enable, restores normal time scale, and hands over to the
 * Next panel.
 */
using UnityEngine;

public class PanalController : MonoBehaviour
{
	public GameObject Current;
	public GameObject Next;
	public GameObject Back;
	public GameObject BlackScreen;
	public GameObject animatedLoading;

	// Use this for initialization
	void OnEnable()
	{
		Time.timeScale = 1;
		LeanTween.alpha (BlackScreen.GetComponent<RectTransform> (), 0, 0.25f);
		Invoke ("DisableBlackScreen", 0.25f);

		// First is only true on the first enable, so ShowAD is scheduled 2.5 s later once per
		// component instance.
		if (First) {
			Invoke ("ShowAD", 2.5f);
			First = false;
		}
	}

	private bool First = true;


	private void ShowAD()
	{
	}

	private void DisableBlackScreen()
	{
		BlackScreen.SetActive (false);
	}

	// Use this for initialization
	void Start()
	{

	}
	// Update is called once per frame
	void Update()
	{
		
	}

	public void OnClickNext()
	{
		BlackScreen.SetActive (true);
		animatedLoading.SetActive (true);
		LeanTween.alpha (BlackScreen.GetComponent<RectTransform> (), 255, 0.25f);
		Next.SetActive (true);
		// Current stays active for 0.1 s after Next is shown and is then hidden by DisableCurrent.
		Invoke ("DisableCurrent", 0.1f);
	}

	public void DisableCurrent()
	{
		Current.SetActive (false);
	}

	public void OnClickBack()
	{
	}

	public void OnClickExit()
	{
	}

	public void OnSetting()
	{
	}

	public void OnClickMoreGames()
	{
	}

	public void OnClickRatesUs()
	{
	}
}
