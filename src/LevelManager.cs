/*
 * Hides the first CompleteLevel lock images; for example, CompleteLevel 3 hides LockImages[0]
 * through [2].
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
    public GameObject[] LockImages;
	// Use this for initialization
	void Start () {
        for(int i = 0; i < PlayerPrefs.GetInt("CompleteLevel"); i++)
        {
            LockImages[i].SetActive(false);
        }
	}
}
