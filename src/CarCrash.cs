/*
 * Ends the run when a Player-tagged collider enters this trigger. It plays the crash sound object,
 * shows the lose panel, pauses all audio and nearly stops game time, then shows ads while
 * ADSUNLOCK is 0.
 */
using admob;
using UnityEngine;
using UnityEngine.Advertisements;

public class CarCrash : MonoBehaviour
{
    public GameObject losePanel;
    public GameObject crashSound;


    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            crashSound.SetActive(true);
            losePanel.SetActive(true);
            AudioListener.pause = true;
            Time.timeScale = 0.00001f;



            // GetInt returns 0 for a missing key, so ads also show when ADSUNLOCK was never saved.
            if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
            {

                //for Showing the Native Ad

                print(" Native banner");

                admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 50), admob.AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_AD_UNIT_ID", "Native1");

                admob.Admob.Instance().removeBanner("defaultBanner");



                //for Showing the Video Ads

                if (UnityEngine.Advertisements.Advertisement.IsReady())
                {

                    // Only the first ready provider shows: Unity Ads, else Heyzap, else the AdMob
                    // interstitial; if none is ready, no full-screen ad appears.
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

}
