/*
 * Cycles the vehicle's steering input among three modes each time a UI button calls ChangeConBt,
 * writing the choice into the shared RCC_Settings instance and changing the button's sprite to
 * match.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeButtonController : MonoBehaviour {


    /// <summary>
    /// Click counter that starts at 0 and only ever holds 0, 1 or 2 between clicks, because
    /// reaching 3 resets it.
    /// </summary>
    int ch_controller;
    public Button ChangeControlBt;
    public Sprite tilt;
    public Sprite arrow;
    public Sprite steering;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void ChangeConBt()
    {
        // The increment comes first, so the first click enters case 1. The sequence is then 1, 2,
        // 3 (which resets to 0), then 1 again.
        ch_controller = ch_controller + 1;

        if (ch_controller == 1)
        {
            // Accelerometer steering is left unchanged here, but the previous click (case 3) has
            // already cleared it.
            RCC_Settings.instance.useSteeringWheelForSteering = true;
            ChangeControlBt.image.sprite = tilt;
        }
        else if (ch_controller==2)
        {
            RCC_Settings.instance.useSteeringWheelForSteering = false;
            RCC_Settings.instance.useAccelerometerForSteering = true;
            ChangeControlBt.image.sprite = arrow;
           
        }
        else if (ch_controller == 3)
        {
            RCC_Settings.instance.useSteeringWheelForSteering = false;
            RCC_Settings.instance.useAccelerometerForSteering = false;
            ChangeControlBt.image.sprite = steering;
           
            // Resetting to 0 makes the next click land on case 1 again, so the three modes repeat
            // in order.
            ch_controller = 0;
            
        }
        
    }
 }
