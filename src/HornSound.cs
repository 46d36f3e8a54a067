/*
 * Cycles which of three horn objects is active, one step per call of cameraChange.
 */
using UnityEngine;

public class HornSound : MonoBehaviour {
    public GameObject horn1;
    public GameObject horn2;
    public GameObject horn3;
    int horn;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void cameraChange()
    {
        // horn runs 1, 2, 3 and resets to 0 at 3, so calls select horn1, horn2, horn3, then horn1
        // again; each step deactivates the other two.
        horn++;
        if (horn == 1)
        {
            horn1.SetActive(true);
            horn2.SetActive(false);
            horn3.SetActive(false);
        }

        if (horn == 2)
        {
            horn1.SetActive(false);
            horn2.SetActive(true);
            horn3.SetActive(false);
        }

        if(horn == 3)
        {
            horn1.SetActive(false);
            horn2.SetActive(false);
            horn3.SetActive(true);
            horn = 0;
        }
    }
}
