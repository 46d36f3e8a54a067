/*
 * Counts a level timer down each frame and shows it as mm:ss. When the time runs out, it freezes
 * the game, shows the lose panel, switches to the native banner and tries one interstitial, in the
 * same order as MainUi.onPauseClick.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Heyzap;
using UnityEngine.Advertisements;

public class TimeTIMER : MonoBehaviour
{

    public Text timer;
    /// <summary>
    /// Level length in seconds. Each scene instance can set it in the Inspector.
    /// </summary>
    public float gameTimer = 10;
    public GameObject youLosePanel;
    public GameObject meraTimer;



    void Update()
    {
        // Update keeps running after the time scale is set to 0, so the timer turns itself off
        // once the level is lost.
        if (gameTimer <= 0)
        {
            FailLevel();
            // The rest of Update still runs in this frame, so the display is refreshed once more
            // before the component stops.
            enabled = false;
        }

        gameTimer -= Time.deltaTime;

        // Example: 75.4 seconds left gives seconds 15 and minutes 1, which displays as "01:15".
        int seconds = (int)(gameTimer % 60);
        int minutes = (int)(gameTimer / 60) % 60;

        string time = String.Format("{0:00}:{1:00}", minutes, seconds);

        timer.text = time;
    }

    void FailLevel()
    {
        Time.timeScale = 0f;
        youLosePanel.SetActive(true);
        // Hides the timer's display object along with opening the lose panel.
        meraTimer.SetActive(false);
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            print(" Native banner");
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 50), admob.AdPosition.TOP_LEFT, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", "Native1");
            admob.Admob.Instance().removeBanner("defaultBanner");
        }
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.fetch();
            HZInterstitialAd.show();
        }
        else if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().loadInterstitial();
            admob.Admob.Instance().showInterstitial();
        }
    }
}
