// Stand-in for the ad service: no ad network is here, so each request prints a line. A rewarded video
// counts as watched only after a test's own call to CompleteNextRewardedView; then, as the service does
// on a device, it sets "GiveReward" to "True".
using UnityEngine;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();
	bool _nextViewCompletes;

	public void showUnityAd() { Debug.Log("AdsManager: no ad network here, no ad shown"); }

	public void ShowRewardedUnityADS()
	{
		if (!_nextViewCompletes)
		{
			Debug.Log("AdsManager: no ad network here, no rewarded video shown");
			return;
		}
		_nextViewCompletes = false;
		Debug.Log("AdsManager: rewarded video completed");
		PlayerPrefs.SetString("GiveReward", "True");
	}

	public void CompleteNextRewardedView() { _nextViewCompletes = true; }
}
