/*
 * In-level UI handlers for pause, resume, restart, returning home and going on to level selection.
 * Each handler resets time scale and audio pause as needed before leaving or resuming. Pausing
 * also switches to the native banner and shows one interstitial, trying Unity Ads first, then
 * Heyzap, then AdMob. The two exits set MainMenu.playing so the menu scene knows which panel to
 * open.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Heyzap;

public class MainUi : MonoBehaviour {

    public GameObject pause_panel;
    public GameObject youWon;
    public GameObject loadingPanel;
    // Use this for initialization
    void Start ()
    {

        // Replaces the menu's native banner with the standard top-right banner for gameplay.
        admob.Admob.Instance().removeNativeBanner("Native1");
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0, "defaultBanner");
        AudioListener.pause = false;
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void onPauseClick()
    {
        // A tiny but nonzero time scale, so anything scaled by time almost stops instead of
        // halting completely.
        Time.timeScale=0.00001f;
        pause_panel.SetActive(true);
        AudioListener.pause = true;

        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            print(" Native banner");
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 50), admob.AdPosition.TOP_LEFT, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", "Native1");
            admob.Admob.Instance().removeBanner("defaultBanner");
        }

        // Only the first ready network in this order shows an ad. If none is ready, the pause goes
        // ahead without one.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else if (HZInterstitialAd.IsAvailable())
        {
            // Fetch is called before show. Whether show uses the ad just fetched depends on
            // Heyzap.
            HZInterstitialAd.fetch();
            HZInterstitialAd.show();
        }
        else if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().loadInterstitial();
            admob.Admob.Instance().showInterstitial();
        }
    }

    public void onResumeClick()
    {
        // Restores normal speed and audio, and puts the standard banner back in place of the
        // native one.
        Time.timeScale = 1;
        pause_panel.SetActive(false);
        AudioListener.pause =false;
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0, "defaultBanner");
            admob.Admob.Instance().removeNativeBanner("Native1");
        }
    }

  
    public void onRestartClick()
    {
        // Time scale and audio pause persist across scene loads, so both are reset before
        // reloading the current scene by name.
        Time.timeScale = 1;
        AudioListener.pause = false;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void homePanel()
    {
        admob.Admob.Instance().removeBanner("defaultBanner");
        admob.Admob.Instance().removeNativeBanner("Native1");
        Time.timeScale = 1;
        // Clearing the flag makes MainMenu.Start show the main menu panel when the menu is reached
        // again.
        MainMenu.playing = false;
        // Loads the "loading" scene rather than the menu scene directly.
        SceneManager.LoadScene("loading");
    }

    public void nextlevelSelectionPanel()
    {
        Time.timeScale = 1;
        AudioListener.pause = false;
        // Setting the flag makes MainMenu.Start open the level panel directly, as long as
        // Activelevels is at most 20.
        MainMenu.playing = true;
        SceneManager.LoadScene("MainMenu", LoadSceneMode.Single);


        // LoadScene in single mode finishes on the next frame, so this banner code still runs
        // first.
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            print(" Native banner");
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 50), admob.AdPosition.TOP_LEFT, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", "Native1");
            admob.Admob.Instance().removeBanner("defaultBanner");
        }
    }
}
