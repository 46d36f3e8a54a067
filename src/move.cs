/*
 * Bobs an object up and down at 4 units per second. It moves from its starting height to 1.5 units
 * below it and back again.
 */
using UnityEngine;

public class move : MonoBehaviour {
    private float speed;
    private Vector3 direction;
    private float min;
    private float max;
    private float units = 1.5f;

    void Start () {
        max = transform.position.y;
        // The starting height is the top limit, and the object starts by moving down.
        min = transform.position.y - units;
        direction = Vector3.down;
    }
	
	// Update is called once per frame
	void Update () {

        if (direction == Vector3.down)
            speed = 4f;
        else if (direction == Vector3.up)
            speed = 4f;

        // Translate moves in local space by default, while the limits are checked against world Y.
        transform.Translate(direction * speed * Time.deltaTime);

        if (transform.position.y >= max)
            direction = Vector3.down;

        if (transform.position.y <= min)
            direction = Vector3.up;
    }
}
