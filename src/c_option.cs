/*
 * Settings screen for which gyroscope axis drives the character: the PlayerPrefs key axis holds -1
 * for Y, 0 for X and 1 for Z, the same codes chara switches on. Each axis button saves its code
 * and sets it on testChara so the preview reacts at once, while Update relabels from the saved
 * value every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class c_option : MonoBehaviour {

    public Text whichAxis;
    public GameObject testChara;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        int axis = PlayerPrefs.GetInt("axis");
        // Any other stored value leaves the label as it was.
        if (axis == -1)
        {
            whichAxis.text = "当前的重力感应方向为: Y";
        }
        else if (axis == 0)
        {
            whichAxis.text = "当前的重力感应方向为: X";
        }
        else if (axis == 1)
        {
            whichAxis.text = "当前的重力感应方向为: Z";
        }
    }

    public void StartBtn()
    {
        Application.LoadLevel("Interlude");
    }

    public void BackBtn()
    {
        Application.LoadLevel("Start");
    }

    public void XBtn()
    {
        PlayerPrefs.SetInt("axis", 0);
        this.whichAxis.text = "当前的重力感应方向为: X";
        testChara.GetComponent<chara>().axis = 0;
    }

    public void YBtn()
    {
        PlayerPrefs.SetInt("axis", -1);
        this.whichAxis.text = "当前的重力感应方向为: Y";
        testChara.GetComponent<chara>().axis = -1;
    }

    public void ZBtn()
    {
        PlayerPrefs.SetInt("axis", 1);
        this.whichAxis.text = "当前的重力感应方向为: Z";
        testChara.GetComponent<chara>().axis = 1;
    }

}
