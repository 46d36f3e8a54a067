/*
 * After 13 seconds of scaled game time, finishes the level. It hides the building, shows the win
 * panel, pauses audio, nearly freezes time, records progress and shows ads while ADSUNLOCK is 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class dummybuswork2 : MonoBehaviour {
    public GameObject redBus2;
    public GameObject building;
    public GameObject winPanel;

	// Use this for initialization
	void Start () {
        StartCoroutine("justwatch2");
	}

    IEnumerator justwatch2()
    {
        yield return new WaitForSeconds(13f);
        building.SetActive(false);
        winPanel.SetActive(true);
        AudioListener.pause = true;
        Time.timeScale = 0.00001f;


        // CompleteLevel only grows: with levelNum 2 and CompleteLevel 2 it becomes 3, while a
        // stored 5 stays 5. LevelManager reads this count to hide lock images.
        if (PlayerPrefs.GetInt("levelNum")+1 > PlayerPrefs.GetInt("CompleteLevel"))
        {
            PlayerPrefs.SetInt("CompleteLevel", PlayerPrefs.GetInt("levelNum") + 1);
        }


        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {

            //for Showing the Native Ad

            print(" Native banner");

            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 50), admob.AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_AD_UNIT_ID", "Native1");

            admob.Admob.Instance().removeBanner("defaultBanner");



            //for Showing the Video Ads

            if (UnityEngine.Advertisements.Advertisement.IsReady())
            {

                // Same ad order as on a crash: the first ready of Unity Ads, Heyzap and AdMob
                // shows.
                UnityEngine.Advertisements.Advertisement.Show();

            }
            else if (Heyzap.HZInterstitialAd.IsAvailable())
            {

                Heyzap.HZInterstitialAd.fetch();
                Heyzap.HZInterstitialAd.show();

            }
            else if (admob.Admob.Instance().isInterstitialReady())
            {

                admob.Admob.Instance().loadInterstitial();
                admob.Admob.Instance().showInterstitial();

            }


        }
		
	}
}
