/*
 * Shows the hair, one-decimal GPA and club totals saved in PlayerPrefs, and offers buttons to
 * replay gradeOne, return to Start or quit the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class c_ranking : MonoBehaviour {

    public Text T_GPA;
    public Text T_hair;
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
	void Update () {

    }

    public void AgainBtn()
    {
        Application.LoadLevel("gradeOne");
    }

    public void BackBtn()
    {
        Application.LoadLevel("Start");
    }

    public void ExitBtn()
    {
        // Application.Quit is ignored in the Unity editor.
        Application.Quit();
    }
}
