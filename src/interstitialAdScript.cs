using UnityEngine;

public class interstitialAdScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
