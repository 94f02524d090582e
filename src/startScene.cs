using UnityEngine;

public class startScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Resets the run stats every time the menu opens; the axis is kept if already set.
        PlayerPrefs.SetFloat("GPA",5f);//方法，储存四个变量
        PlayerPrefs.SetInt("hair",100);
        PlayerPrefs.SetInt("club", 0);
        // Default axis is -1, the Y axis.
        if (!PlayerPrefs.HasKey("axis"))
        {
            PlayerPrefs.SetInt("axis", -1);
        }
        // Restores normal time in case a paused game was left.
        Time.timeScale = 1;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void StartBtn()//开始按钮切换到主界面
    {
        Application.LoadLevel("Interlude");
    }

    public void OptionBtn()//设置按钮切换设置界面
    {
        Application.LoadLevel("Option");
    }

    public void TipsBtn()//Tips按钮切换到Tips界面
    {
        Application.LoadLevel("Tips");
    }

    public void exitBtn()//游戏退出按钮
    {
        Application.Quit();
    }
}
