/*
 * Runs the 33-second level. ddl prefabs fall from y 7 at an interval that shrinks over time, and
 * pans spawn every 2 or 3 seconds; both stop at 30 seconds, when the time_inner bar reaches zero.
 * At 33 seconds the End scene loads, and the pause buttons set Time.timeScale, which freezes every
 * deltaTime timer here.
 */
using UnityEngine;
using UnityEngine.UI;

public class gradeOne : MonoBehaviour {

	// Use this for initialization
    public GameObject ddl;
    public float geneDDL = 1.4f;
    private float ddlTime;
    private float LastX;
    private int DDLcount = 0;
    void Start () {
        ddlTime = geneDDL;
        // The int overload of Random.Range excludes the maximum, so the first pan comes after 3 or
        // 4 seconds.
        pTcount = Random.Range(3, 5);
        timeSlide = GameObject.Find("time_inner");
    }
	
	// Update is called once per frame
	void Update () {
        pTcount -= Time.deltaTime;
        if(pTcount<0 && sceneTimeCount < 30)
        {
            pTcount = Random.Range(2, 4);
            newPan();
        }
        timeChange();
        if (sceneTimeCount > 33)
        {
            Application.LoadLevel("End");
        }
        if (ddlTime < 0 && sceneTimeCount<30)
        {
            // The interval is 1.4 s for the first 3 seconds, then 1.1, 0.7 and 0.3; at exactly 15
            // or 25 seconds the previous value stays.
            if (sceneTimeCount < 15 && sceneTimeCount > 3)
            {
                geneDDL = 1.1f;
            }else if(sceneTimeCount < 25 && sceneTimeCount > 15)
            {
                geneDDL = 0.7f;
            }else if(sceneTimeCount < 30 && sceneTimeCount > 25)
            {
                geneDDL = 0.3f;
            }
            ddlTime = geneDDL;
            float nowX = Random.Range(-3f,3f);
            // DDLcount is net right spawns minus left ones; more than 3 either way forces the next
            // offset to the other side.
            if (DDLcount > 3)
            {
                nowX = Random.Range(-6f,-3f);
            }else if(DDLcount < -3)
            {
                nowX = Random.Range(3f, 6f);
            }
            // Steps at least 2 away from the last spawn in the offset's direction, then wraps by
            // 10 past ±7.2; for example, LastX 4 and offset 1.5 give 7.5, which wraps to -2.5.
            if (nowX > 0)
            {
                nowX += LastX + 2;
            }else
            {
                nowX += LastX - 2;
            }
            if (nowX > 7.2)
            {
                nowX -= 10;
            }
            else if (nowX < -7.2)
            {
                nowX += 10;
            }
            LastX = nowX;
            Instantiate(ddl, new Vector3(nowX, 7, 0), Quaternion.identity);
            if (LastX > 0)
            {
                DDLcount += 1;
            }else
            {
                DDLcount -= 1;
            }
        }
        ddlTime -= Time.deltaTime;
	}

    void newPan()
    {
        float panX = Random.Range(-6f, 6f);
        Instantiate(pan, new Vector3(panX, 7, 0), Quaternion.AngleAxis(Random.Range(-1.0f,1.0f), transform.right));
    }

    private float sceneTimeCount = 0;//场景合计计时
    private GameObject timeSlide;
    public GameObject pan;
    private float pTcount;
    void timeChange()
    {
        sceneTimeCount += Time.deltaTime;
        if (sceneTimeCount <= 30)
        {
            Vector3 heightT = new Vector3(1, 1, 1);
            // Scale y runs from 1 at the start to 0 at 30 seconds, for example 0.5 at 15 seconds.
            heightT.y = (30 - sceneTimeCount) / 30f;
            timeSlide.transform.localScale = heightT;
        }
    }
    private bool isStop = false;
    public GameObject stopBackground;//停止界面的背景板
    public Canvas stopCanvas;

    public void stop()//暂停按钮实现
    {
        Time.timeScale = 0;
        stopCanvas.gameObject.SetActive(true);
        stopBackground.gameObject.SetActive(true);
    }

    public void resume()//继续按钮实现
    {
        Time.timeScale = 1;
        stopCanvas.gameObject.SetActive(false);
        stopBackground.gameObject.SetActive(false);
    }

    public void back()//返回主界面按钮按下
    {
        // timeScale persists across scene loads, so it is reset before leaving a paused game.
        Time.timeScale = 1;
        Application.LoadLevel("Start");
    }

    public void again()//重新开始按钮实现
    {
        Time.timeScale = 1;
        Application.LoadLevel("GradeOne");
    }

}
