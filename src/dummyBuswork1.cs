/*
 * After 20 seconds of scaled game time, swaps redBus2 back to redBus1, shows instPanellll and
 * nearly freezes time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class dummyBuswork1 : MonoBehaviour {
    public GameObject redBus1;
    public GameObject redBus2;
    public GameObject instPanellll;
    int i;

    void Start()
    {
        StartCoroutine("justwatch");
    }

    IEnumerator justwatch()
    {
        yield return new WaitForSeconds(20f);
        redBus2.SetActive(false);
        redBus1.SetActive(true);
        instPanellll.SetActive(true);
        Time.timeScale = 0.00001f;
    }
}
