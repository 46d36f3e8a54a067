/*
 * Destroys itself 15 seconds after a Player-tagged collider first stays in its trigger; each stay
 * step starts another countdown coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class stationCollider : MonoBehaviour {

	void OnTriggerStay(Collider other)
    {   
        if(other.gameObject.tag == "Player") 
        {
            StartCoroutine("destroyCol");
        }
    }

    IEnumerator destroyCol()
    {
        yield return new WaitForSeconds(15f);
        Destroy(this.gameObject);
    }

}
