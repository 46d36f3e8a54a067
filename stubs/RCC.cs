// Stand-in for the car physics asset's settings and car controller (RCC): the steering choices and
// the speed that src/ reads. The host sets the speed, as the driver's pedal would.
using UnityEngine;

public class RCC_Settings
{
    public static RCC_Settings instance = new();
    public bool useSteeringWheelForSteering, useAccelerometerForSteering;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;
}
