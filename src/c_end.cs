/*
 * Shows the hair, one-decimal GPA and club values left in PlayerPrefs by the level, then loads the
 * Ranking scene on a mouse click.
 */
using UnityEngine;
using UnityEngine.UI;

public class c_end : MonoBehaviour {

    public Text T_hair;
    public Text T_GPA;
    public Text T_Club;

	// Use this for initialization
	void Start () {
        int hair = PlayerPrefs.GetInt("hair");
        int club = PlayerPrefs.GetInt("club");
        float GPA = PlayerPrefs.GetFloat("GPA");
        T_hair.text = "" + hair;
        T_GPA.text = "" + GPA.ToString("f1");
        T_Club.text = "" + club;
    }

    // Update is called once per frame
    private bool isClick = false;
    private float clickTC = 0.3f;
	void Update () {
        // During the first 0.3 seconds a click only arms isClick, and the next click then loads;
        // after the delay, any click loads at once.
        if (clickTC < 0 || isClick)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Application.LoadLevel("Ranking");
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
