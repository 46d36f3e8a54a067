/*
 * Handles the drop-off stop. While this bus sits in a stationcollider2-tagged trigger at a speed
 * below 1, it switches redBus2's timer scripts, shows ten drop-off passengers, swaps redBus1 for
 * redBus2 and hides the building.
 */
using UnityEngine;

public class redBusCollider2 : MonoBehaviour {
    public GameObject redBus1;
    public GameObject redBus2;
    public GameObject dropPassengers1;
    public GameObject dropPassengers2;
    public GameObject dropPassengers3;
    public GameObject dropPassengers4;
    public GameObject dropPassengers5;
    public GameObject dropPassengers6;
    public GameObject dropPassengers7;
    public GameObject dropPassengers8;
    public GameObject dropPassengers9;
    public GameObject dropPassengers10;
    public GameObject building;
    public GameObject winPanel;

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "stationcollider2" && this.gameObject.GetComponent<RCC_CarControllerV3>().speed < 1)
        {
            // Disabling dummyBuswork1 and enabling dummybuswork2 on redBus2 hands over to the
            // 13-second win countdown; the speed check uses an RCC_CarControllerV3 on this object.
            redBus2.GetComponent<dummyBuswork1>().enabled = false;
            redBus2.GetComponent<dummybuswork2>().enabled = true;
            dropPassengers1.SetActive(true);
            dropPassengers2.SetActive(true);
            dropPassengers3.SetActive(true);
            dropPassengers4.SetActive(true);
            dropPassengers5.SetActive(true);
            dropPassengers6.SetActive(true);
            dropPassengers7.SetActive(true);
            dropPassengers8.SetActive(true);
            dropPassengers9.SetActive(true);
            dropPassengers10.SetActive(true);
            redBus1.SetActive(false);
            redBus2.SetActive(true);
            // The building is hidden here and again by dummybuswork2 when its timer ends.
            building.SetActive(false);

        }
    }
}
