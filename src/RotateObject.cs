using UnityEngine;

public class RotateObject : MonoBehaviour {
    

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Time.deltaTime scales the turn, so the spin speed does not depend on frame rate.
        transform.RotateAround(Vector3.down, 0.3f * Time.deltaTime);
		
	}

   
}
