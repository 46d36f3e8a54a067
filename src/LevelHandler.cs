/*
 * Sets up a gameplay level when its scene opens. The level number is read from the "levelNum"
 * preference that MainMenu stores before it loads the scene. Awake activates that level's object
 * and places all three player vehicles at that level's spawn transform. Start then swaps the
 * native ad banner for a standard one.
 */
using UnityEngine;

public class LevelHandler : MonoBehaviour {
    public GameObject[] levels;
    public Transform[] player_positions;
    public GameObject playerfork;
    public GameObject playerfork2;
    public GameObject playerfork3;


    /// <summary>
    /// Static, so other scripts can read the loaded level without holding a reference to this
    /// component.
    /// </summary>
    public static int current__level;
    public static int car_index;
    public static int dropingAreaNum;
    void Start()
    {
        admob.Admob.Instance().removeNativeBanner("Native1");
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0, "defaultBanner");
    }
    void Awake()
	{
        // GetInt returns 0 when the key is missing. The stored value must be a valid index into
        // both levels and player_positions.
        level_Loader(PlayerPrefs.GetInt("levelNum"));
        // Holds the same value as current__level: the number read from preferences.
        dropingAreaNum= PlayerPrefs.GetInt("levelNum");
    }

    public void level_Loader(int level_num)
    {
        // Time scale carries over between scene loads, so this clears the near-zero value MainUi
        // sets on pause.
        Time.timeScale = 1;
            levels[level_num].SetActive(true);
        current__level = level_num;
        Debug.Log(car_index);
        // All three vehicles are put on the same spawn point.
        playerfork.transform.position = player_positions[level_num].position;
        playerfork.transform.rotation = player_positions[level_num].rotation;
        playerfork2.transform.position = player_positions[level_num].position;
        playerfork2.transform.rotation = player_positions[level_num].rotation;
        playerfork3.transform.position = player_positions[level_num].position;
        playerfork3.transform.rotation = player_positions[level_num].rotation;


    }

    /// <summary>
    /// Only writes a log message. It does not activate anything.
    /// </summary>
    public void car_activater(int index, int lev_position)
    {
        Debug.Log(index + "car loaded at position" + lev_position);
    }
}
