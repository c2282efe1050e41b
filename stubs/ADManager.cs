// Stand-in for the ad network's manager: no ad is served here; it writes what would be shown, and a
// rewarded video counts as watched to its end.
using System;
using UnityEngine;

public class ADManager : MonoBehaviour
{
	public static ADManager _instance;

	void Awake()
	{
		_instance = this;
	}

	public void showInsert()
	{
		print("Ad: interstitial shown");
	}

	public void showVideo(Action onSuccess, Action onFail)
	{
		print("Ad: rewarded video shown");
		onSuccess();
	}
}
