using UnityEngine;

public class resolution : MonoBehaviour {

    public Camera mainCamera;
	// Use this for initialization
	void Start () {
        mainCamera = Camera.main;
        // Forces a 16:9 aspect whatever the screen shape.
        mainCamera.aspect = 1.78f;
    }
	
	// Update is called once per frame
	void Update () {
        
	}
}
