/*
 * Shows panel1 with time nearly frozen at start; each click handler hides its own panel and
 * restores normal time speed.
 */
using UnityEngine;

public class ForPanels : MonoBehaviour {
    public GameObject panel1;
    public GameObject panel2;
    // Use this for initialization
    void Start () {
        panel1.SetActive(true);
        Time.timeScale = 0.00001f;
	}
	
    public void OnClickpanel1()
    {
        panel1.SetActive(false);
        Time.timeScale = 1f;

    }

    public void OnClickpanel2()
    {
        panel2.SetActive(false);
        Time.timeScale = 1f;

    }
	
}
