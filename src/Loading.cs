using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// The first scene's script: shows "loading" for about two seconds, then opens the main menu.
/// </summary>
public class Loading : MonoBehaviour {
    void Start () {
        StartCoroutine(Loader());
    }

    IEnumerator Loader()
    {
        yield return new WaitForSeconds(2f);

        SceneManager.LoadScene("MainMenu");
    }
}
