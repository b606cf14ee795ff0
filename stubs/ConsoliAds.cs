// Stand-in for the ConsoliAds ad network: it writes which ad sequence was asked for, shows no ad
// and never reports a reward by itself (the host reports one through GameManager.Rewardvideo).
using UnityEngine;

public class ConsoliAds {
	public static ConsoliAds Instance = new ConsoliAds ();

	public void ShowSequence (int sequence) {
		Debug.Log ("Ad sequence " + sequence + " asked for");
	}
}
