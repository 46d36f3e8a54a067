/*
 * Steps through three passenger objects on a timer: at 11 seconds p1 gives way to p2, at 17
 * seconds p2 gives way to p3, and at 20 seconds p3 hides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PassengersHandling : MonoBehaviour {
    public GameObject p1;
    public GameObject p2;
    public GameObject p3;

	// Use this for initialization
	void Start () {
        StartCoroutine("passengers");
	}

    IEnumerator passengers()
    {

        yield return new WaitForSeconds(11f);
        p1.SetActive(false);
        p2.SetActive(true);

        yield return new WaitForSeconds(6f);
        p2.SetActive(false);
        p3.SetActive(true);

        yield return new WaitForSeconds(3f);
        p3.SetActive(false);
    }

	
}
