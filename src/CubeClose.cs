/*
 * Destroys its own object when a Player-tagged collider enters its trigger.
 */
using UnityEngine;

public class CubeClose : MonoBehaviour {

	void OnTriggerEnter (Collider col) {
		if(col.gameObject.tag == "Player"){
			Destroy(this.gameObject);
		}
	}
}
