/*
 * Returns to the Start scene on a mouse click; a click within the first 0.3 seconds only arms
 * isClick, so the following click does the loading.
 */
using UnityEngine;

public class c_tip : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
    private bool isClick = false;
    private float clickTC = 0.3f;
	void Update () {
        if (clickTC < 0 || isClick)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Application.LoadLevel("Start");
            }
        }
        else
        {
            clickTC -= Time.deltaTime;
            if (Input.GetMouseButtonDown(0))
            {
                isClick = true;
            }
        }
    }
}
