/*
 * Drives the main menu scene. It switches between the menu, bus selection, level and quit panels,
 * saves the chosen bus and level to PlayerPrefs, and loads a level scene behind a loading panel.
 * The static playing flag decides which panel opens first: MainUi sets it before returning here,
 * and it survives the scene load. Most panel changes also show the native banner and hide the
 * standard one, unless the ADSUNLOCK preference is nonzero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Heyzap;
using System.Collections.Generic;

public class MainMenu : MonoBehaviour {
    public GameObject menu_panel;
    public GameObject levelsPanel;
    public GameObject levelsPanels2;
    public GameObject levelsPanel3;
    public GameObject loadingPanel;
    public GameObject busSelection;
    public Button[] Lev_Btn;
    public GameObject quitPanel;

    public GameObject redBuss;

    /// <summary>
    /// Static fields keep their value across scene loads, so MainUi's homePanel (which sets false)
    /// and nextlevelSelectionPanel (which sets true) decide what Start shows.
    /// </summary>
    public static bool playing = false;
    void Start () {
        
        // GetInt returns 0 when Activelevels was never saved, so a returning player goes straight
        // to the level panel until the stored value passes 20.
        if (playing && PlayerPrefs.GetInt("Activelevels") <= 20)
        {
            menu_panel.SetActive(false);
            levelsPanel.SetActive(true);
        }
        else
        {
            menu_panel.SetActive(true);

            // Set after the first display, so later returns to this scene skip the main menu
            // unless something clears the flag.
            playing = true;
        }
        
        // Undoes the audio pause that MainUi.onPauseClick may have left in place before the scene
        // changed.
        AudioListener.pause = false;

        // ADSUNLOCK defaults to 0, so banners show unless a nonzero value has been saved.
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            print(" Native banner");
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 50), admob.AdPosition.TOP_LEFT, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX","Native1");
            admob.Admob.Instance().removeBanner("defaultBanner");
        }
    }
	
    


    public void level_load(int i)
    {
        
       
       // LevelHandler.Awake in the loaded scene reads this key to choose which level to activate.
       PlayerPrefs.SetInt("levelNum", i);
             
            // The coroutine runs only up to its first yield here. The banner code below runs
            // before the scene load starts.
            StartCoroutine(Loader());
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            print(" Native banner");
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 50), admob.AdPosition.TOP_CENTER, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", "Native1");
            admob.Admob.Instance().removeBanner("defaultBanner");
        }
    }
    public void level_load2(int i)
    {


        PlayerPrefs.SetInt("levelNum", i);

        // Same flow as level_load, but it targets the Levels2 scene.
        StartCoroutine(Loader2());
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            print(" Native banner");
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 50), admob.AdPosition.TOP_CENTER, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", "Native1");
            admob.Admob.Instance().removeBanner("defaultBanner");
        }
    }

    IEnumerator Loader()
    {
        loadingPanel.SetActive(true);
        // Waits at least one frame so the loading panel can render before the blocking scene load.
        yield return new WaitForSeconds(0.001f);

        SceneManager.LoadScene("Levels");

       

    }

    IEnumerator Loader2()
    {
        loadingPanel.SetActive(true);
        yield return new WaitForSeconds(0.001f);

        // Uses the same loading-panel delay as Loader, then loads the second level scene.
        SceneManager.LoadScene("Levels2");



    }

    public void quit_game()
    {
        Application.Quit();
    }

    public void busSelactionPanel()
    {
        menu_panel.SetActive(false);
        busSelection.SetActive(true);
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 50), admob.AdPosition.TOP_CENTER, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", "Native1");
        }

    }
    public void backBtn()
    {
        busSelection.SetActive(false);
        menu_panel.SetActive(true);
        // Removes the standard banner whether or not ADSUNLOCK is set.
        admob.Admob.Instance().removeBanner("defaultBanner");
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            print(" Native banner");
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 50), admob.AdPosition.TOP_LEFT, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", "Native1");
            admob.Admob.Instance().removeBanner("defaultBanner");
        }
    }
    public void noClick()
    {
        quitPanel.SetActive(false);
        menu_panel.SetActive(true);
    }
    /// <summary>
    /// quitClick and noClick swap the same two panels in opposite directions.
    /// </summary>
    public void quitClick()
    {
        quitPanel.SetActive(true);
        menu_panel.SetActive(false);
    }
    public void backBtn2()
    {
        levelsPanel.SetActive(false);
        busSelection.SetActive(true);
        // Turns the red bus object back on. selectBus hides it when the level panel opens.
        redBuss.SetActive(true);
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 50), admob.AdPosition.TOP_CENTER, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", "Native1");
        }
}

    /// <summary>
    /// The bus selection panel's buttons: saves the chosen bus (1 red, 2 blue, 3 yellow) for
    /// InGameTruckManager and opens the level panel, the reverse of backBtn2.
    /// </summary>
    public void selectBus(int i)
    {
        PlayerPrefs.SetInt("SelectedTruck", i);
        busSelection.SetActive(false);
        redBuss.SetActive(false);
        levelsPanel.SetActive(true);
    }

    public void OnRateUs()
    {
        // Opens the game's store page through the store app's URL scheme.
        Application.OpenURL("market://details?id=com.example.parkinggame");
    }

    public void MoreGames()
    {
        // Opens the developer's store listing in the browser or store app.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Tri+Stick+Games");
    }

}
