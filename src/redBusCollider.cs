/*
 * Handles the pickup stop. While this bus sits in a stationcollider-tagged trigger at a speed
 * below 1, it swaps redBus1 for redBus2, hides all ten rings, and activates ten passenger objects
 * and ten collider objects.
 */
using UnityEngine;

public class redBusCollider : MonoBehaviour {
    public GameObject redBus1;
    public GameObject redBus2;
    public GameObject pickPassengers1;
    public GameObject pickPassengers2;
    public GameObject pickPassengers3;
    public GameObject pickPassengers4;
    public GameObject pickPassengers5;
    public GameObject pickPassengers6;
    public GameObject pickPassengers7;
    public GameObject pickPassengers8;
    public GameObject pickPassengers9;
    public GameObject pickPassengers10;
    public GameObject onstationcollider1;
    public GameObject onstationcollider2;
    public GameObject onstationcollider3;
    public GameObject onstationcollider4;
    public GameObject onstationcollider5;
    public GameObject onstationcollider6;
    public GameObject onstationcollider7;
    public GameObject onstationcollider8;
    public GameObject onstationcollider9;
    public GameObject onstationcollider10;
    public GameObject ring1;
    public GameObject ring2;
    public GameObject ring3;
    public GameObject ring4;
    public GameObject ring5;
    public GameObject ring6;
    public GameObject ring7;
    public GameObject ring8;
    public GameObject ring9;
    public GameObject ring10;

    /// <summary>
    /// OnTriggerStay repeats every physics step while overlapping, so the block reruns on each step
    /// the condition holds; repeated SetActive calls leave the same state.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        // Requires an RCC_CarControllerV3 on this same object, looked up on each call. A speed of
        // 0.5 passes while 1 or more does not, so the bus must nearly stop inside the station.
        if(other.gameObject.tag == "stationcollider" && this.gameObject.GetComponent<RCC_CarControllerV3>().speed < 1)
        {
            // redBus1 is deactivated before the rest. If this component sits on redBus1, its
            // trigger callbacks stop once the object is inactive, but the remaining lines of this
            // call still run.
            redBus1.SetActive(false);
            ring1.SetActive(false);
            ring2.SetActive(false);
            ring3.SetActive(false);
            ring4.SetActive(false);
            ring5.SetActive(false);
            ring6.SetActive(false);
            ring7.SetActive(false);
            ring8.SetActive(false);
            ring9.SetActive(false);
            ring10.SetActive(false);
            pickPassengers1.SetActive(true);
            pickPassengers2.SetActive(true);
            pickPassengers3.SetActive(true);
            pickPassengers4.SetActive(true);
            pickPassengers5.SetActive(true);
            pickPassengers6.SetActive(true);
            pickPassengers7.SetActive(true);
            pickPassengers8.SetActive(true);
            pickPassengers9.SetActive(true);
            pickPassengers10.SetActive(true);
            onstationcollider1.SetActive(true);
            onstationcollider2.SetActive(true);
            onstationcollider3.SetActive(true);
            onstationcollider4.SetActive(true);
            onstationcollider5.SetActive(true);
            onstationcollider6.SetActive(true);
            onstationcollider7.SetActive(true);
            onstationcollider8.SetActive(true);
            onstationcollider9.SetActive(true);
            onstationcollider10.SetActive(true);
            redBus2.SetActive(true);
        }
    }
}
