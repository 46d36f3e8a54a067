/*
 * Cycles between two camera objects from a button-style call, keeping only one of them active at a
 * time.
 */
using UnityEngine;

public class CameraChange : MonoBehaviour {
    public GameObject frontCam;
    public GameObject mainRCCcam;
    int camera;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void cameraChange()
    {
        // The counter goes to 1, then 2; at 2 it resets to 0, so calls alternate front, main,
        // front.
        camera++;
        if(camera == 1)
        {
            frontCam.SetActive(true);
            mainRCCcam.SetActive(false);
        }
        
        if(camera == 2)
        {
            frontCam.SetActive(false);
            mainRCCcam.SetActive(true);
            camera = 0;
        }
    }
   
}
