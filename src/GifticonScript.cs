/*
 * Shows a gift popup once an interstitial ad is loaded and the "ads" preference is 0 (the default
 * when unset). Tapping it plays a closing animation, shows the ad and then restarts the wait for
 * the next ad.
 */
using UnityEngine;
using System.Collections;

public class GifticonScript : MonoBehaviour
{
    public GameObject Gift_CardPlay;

    void Start()
    {
        Gift_CardPlay.SetActive (false);
		// Started by name so that StopCoroutine("GiftCard_Animplay") in Gift_Card_Adsplay can halt
		// it.
		StartCoroutine ("GiftCard_Animplay");
    }
	IEnumerator GiftCard_Animplay()
	{
		while (Gift_CardPlay.activeSelf==false) {
			yield return new WaitForSeconds (0.1f);
			if (PlayerPrefs.GetInt ("ads", 0) == 0) {
				if (GoogleMobileAdsDemoScript.instance.interstitial.IsLoaded () && Gift_CardPlay.activeSelf == false) {
					Gift_CardPlay.SetActive (true);
					Gift_CardPlay.GetComponent<Animator> ().Play ("GiftPopUpAnim");
					break;
				}
			}
			if (GoogleMobileAdsDemoScript.instance.interstitial.IsLoaded () == false && Gift_CardPlay.activeSelf == true) {
				Gift_CardPlay.SetActive (false);
			}

        };
    }
    IEnumerator GiftCard_AnimPlay1()
    {
        // The half second lets GiftIconDestroyAnim play before the card is hidden; the wait uses
        // scaled time, so it stalls while timeScale is 0.
        yield return new WaitForSeconds(0.5f);
        Gift_CardPlay.SetActive(false);
		if (PlayerPrefs.GetInt ("ads", 0) == 0) {
			GoogleMobileAdsDemoScript.instance.ShowInterstitial ();
				}
        StartCoroutine("GiftCard_Animplay");
    }

    public void Gift_Card_Adsplay()
    {
        StopCoroutine("GiftCard_Animplay");
        StartCoroutine("GiftCard_AnimPlay1");
        Gift_CardPlay.GetComponent<Animator>().Play("GiftIconDestroyAnim");
    }
}
