/*
 * Turns on four rain objects when the scene starts. The array needs at least four entries.
 */
using UnityEngine;

public class Rain : MonoBehaviour {

    public GameObject[] rain;
    int j;

	void Start ()
    {


            rain[0].SetActive(true);
            rain[1].SetActive(true);
            rain[2].SetActive(true);
            rain[3].SetActive(true);



    }
	
	void Update ()
    {
		
	}
}
