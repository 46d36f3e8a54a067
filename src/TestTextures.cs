/*
 * Moves to the next texture at Start, wrapping at the end. With 3 textures and currentTexture 2,
 * the result is 0.
 */
using UnityEngine;

public class TestTextures : MonoBehaviour {

    public Texture[] textures;
    public int currentTexture = 0;
	void Start () {

        currentTexture++;
        currentTexture %= textures.Length;
        GetComponent<Renderer>().material.mainTexture = textures[currentTexture];

    }
	
	void Update () {
	
	}
}
