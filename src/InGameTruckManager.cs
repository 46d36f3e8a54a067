/*
 * Activates one of three truck objects at scene start from the saved SelectedTruck value and
 * deactivates the rest.
 */
using UnityEngine;

public class InGameTruckManager : MonoBehaviour {

    public GameObject RedTruck;
    public GameObject BlueTruck;
    public GameObject YellowTruck;


	// Use this for initialization
	void Start () {

        // Values 1 and 2 pick the red and blue truck. Any value other than 1, 2 or 3, including an
        // unset key read as 0, leaves all three trucks as the scene set them.
        if (PlayerPrefs.GetInt("SelectedTruck") == 1)
        {
            RedTruck.SetActive(true);
            BlueTruck.SetActive(false);
            YellowTruck.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("SelectedTruck") == 2)
        {
            RedTruck.SetActive(false);
            BlueTruck.SetActive(true);
            YellowTruck.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("SelectedTruck") == 3)
        {
            // Selection 3 shows the yellow truck only when BlueTruckUnlocked is 1; otherwise the
            // red truck is shown instead.
            if (PlayerPrefs.GetInt("BlueTruckUnlocked") == 1)
            {
                RedTruck.SetActive(false);
                BlueTruck.SetActive(false);
                YellowTruck.SetActive(true);
            }
            else if(PlayerPrefs.GetInt("SelectedTruck") == 3)
            {
                if(PlayerPrefs.GetInt("BlueTruckUnlocked") != 1)
                {
                    RedTruck.SetActive(true);
                    BlueTruck.SetActive(false);
                    YellowTruck.SetActive(false);
                }
                else
                {
                    RedTruck.SetActive(false);
                    BlueTruck.SetActive(true);
                    YellowTruck.SetActive(false);
                }       
            }
        }
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
