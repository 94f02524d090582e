/*
 * Each click shows the next Background sprite up to index 3, so the array needs at least four
 * entries. At the last one, a 3-2-1 countdown runs at 0.9 seconds per number, then START shows and
 * gradeOne loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class c_interlude : MonoBehaviour {

    public Sprite[] Background;
    private int whichBkg = 0;

    public Text CountDown;

	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
    private float cdTimeCount = 0.9f;
    private int cdText = 3;
	void Update () {
	    if (Input.GetMouseButtonDown(0) && whichBkg != 3)
        {
            whichBkg++;
            this.gameObject.GetComponentInChildren<SpriteRenderer>().sprite = Background[whichBkg];
        }

        if(whichBkg == 3 && cdText > 0)
        {
            CountDown.text = "" + cdText;
            cdTimeCount -= Time.deltaTime;
            if(cdTimeCount < 0)
            {
                cdText--;
                cdTimeCount = 0.9f;
            }
        }

        if(cdText == 0)
        {
            CountDown.text = "START";
            cdTimeCount -= Time.deltaTime;
            // The timer was reset to 0.9 on the last step, so START stays on screen for about 1.1
            // seconds.
            if(cdTimeCount < -0.2)
            {
                Application.LoadLevel("gradeOne");
            }
        }
	}
}
