/*
 * Moves the player character horizontally from gyroscope tilt or the arrow keys and keeps the hair
 * and club scores, saving each change to PlayerPrefs. isMoveLeft and isMoveRight map the angle on
 * the chosen axis to a direction, which move turns into velocity capped at four times speed.
 * Collisions with ddl or pan objects cost hair and set an animator's isChange to 1, which
 * AniControl clears after 0.4 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class chara : MonoBehaviour {

    public Text truehair;
    /// <summary>
    /// Starts at 100; each ddl or pan hit costs 1 and StayLate costs 10, with no lower bound.
    /// </summary>
    private int hair = 100;//头发
    public float speed = 5;//小人基础速度
    private int club = 0;//社团活动量
    private int isRush = 0;//冲刺方向，0为不冲刺，1为向右，-1为向左
    private float rushTime = 0f;//判断是否已经过了冲刺时间

    private Rigidbody2D chara_Rb;//这个游戏对象本来的Rigidbody
    private bool gyinfo;//判断是否能使用陀螺仪
    private Gyroscope gyro;//启用陀螺仪的变量
    private float gyroX;//陀螺仪计算变量，X轴
    private float gyroY;//陀螺仪计算变量，Y轴
    private float gyroZ;//陀螺仪计算变量，Z轴
    public Animator a_GPA;
    public Animator a_Club;
    private bool isGPA = false;
    private bool isClub = false;
    private float aniTimecount_GPA = 0.4f;
    private float aniTimecount_Club = 0.4f;

    /// <summary>
    /// 0 reads X, -1 reads Y and 1 reads Z; Start loads it from PlayerPrefs and the option screen
    /// can set it.
    /// </summary>
    public int axis;    //  陀螺仪灵敏轴
    public bool showPara;   //  是否显示陀螺仪参数
    public Text ParaText;   //仅在使用showPara时有用
    // Use this for initialization
    void Start () {
        gyinfo = SystemInfo.supportsGyroscope;
        gyro = Input.gyro;
        gyro.enabled = true;
        chara_Rb = this.gameObject.GetComponent<Rigidbody2D>();
        axis = PlayerPrefs.GetInt("axis");
    }
	
	// Update is called once per frame
	void Update () {
        move();
        AniControl();
    }

    private void move()//陀螺仪使用的函数
    {
        // eulerAngles are in 0–360 degrees, so the left-tilt bands below sit near 360, such as
        // 275–355.
        gyroX = gyro.attitude.eulerAngles.x;
        gyroY = gyro.attitude.eulerAngles.y;
        gyroZ = gyro.attitude.eulerAngles.z;
        if (showPara)
        {
            ParaText.text = "X:" + gyro.attitude.eulerAngles.x + " Y:" + gyro.attitude.eulerAngles.y + " Z:" + gyro.attitude.eulerAngles.z;
        }
            if (isMoveLeft() || Input.GetKey("left"))        //向左倾斜
            {
                // Example: gyroX 30 and gyroZ 100 give 15 + 10 - 10 = 15, which adds 1.5 to a base
                // speed of 5.
                float addSpeed = gyroX * 0.5f + Mathf.Abs(gyroZ - 90) - 10;
                if (addSpeed < 0)
                    addSpeed = 0;
                // Reversing from rightward motion replaces the velocity and zeroes its y part, so
                // the turn is immediate; otherwise the push accumulates each frame.
                if (chara_Rb.velocity.x > 0)
                {
                    chara_Rb.velocity = new Vector2(-(speed + addSpeed * 0.1f), 0);
                }
                else
                {
                    chara_Rb.velocity += new Vector2(-(speed + addSpeed * 0.1f), 0);
                }
                // Caps leftward speed at four times speed, which is -20 with the default of 5.
                if (chara_Rb.velocity.x < -speed * 4)
                {
                    chara_Rb.velocity = new Vector2(-speed * 4, 0);
                }
            }
            if (isMoveRight() || Input.GetKey("right"))    //向右倾斜
            {
                // Measured from 270, so gyroX 300 gives 15 before the Z term; negative totals, as
                // in the 35–70 band, clamp to 0.
                float addSpeed = (gyroX - 270) * 0.5f + Mathf.Abs(gyroZ - 90) - 10;
                if (addSpeed < 0)
                    addSpeed = 0;
                if (chara_Rb.velocity.x < 0)
                {
                    chara_Rb.velocity = new Vector2(speed + addSpeed * 0.1f, 0);
                }
                else
                {
                    chara_Rb.velocity += new Vector2(speed + addSpeed * 0.1f, 0);
                }
                if (chara_Rb.velocity.x > speed * 4)
                {
                    chara_Rb.velocity = new Vector2(speed * 4, 0);
                }
            }
    }

    public void RushLeft()//小人冲向左边
    {
        // Adds 0.8 × speed (4 by default) per call with no cap; the cap in move applies only on
        // frames where a tilt or key branch runs.
        chara_Rb.velocity += new Vector2(-speed * 0.8f, 0);
        isRush = -1;
    }

    public void RushRight()//小人冲向右边
    {
        chara_Rb.velocity += new Vector2(speed * 0.8f, 0);
        isRush = 1;
    }

    public void StayLate()//使用熬夜技能
    {
        // Clears every object tagged ddl in the scene at a cost of 10 hair.
        GameObject[] ddls = GameObject.FindGameObjectsWithTag("ddl");
        foreach(GameObject ddl in ddls)
        {
            Destroy(ddl);
        }
        hair = hair - 10;
        PlayerPrefs.SetInt("hair", hair);
        truehair.text = "" + hair;
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // Runs once per new contact; a ddl or pan hit costs one hair and updates the saved value
        // and the label together.
        if (coll.gameObject.tag == "ddl"||coll.gameObject.tag == "pan")
        {
            hair = hair - 1;
            PlayerPrefs.SetInt("hair", hair);
            truehair.text = "" + hair;
        }

        if (coll.gameObject.tag == "ddl")//碰到ddl，均分变小
        {
            isGPA = true;
            aniTimecount_GPA = 0.4f;
            a_GPA.SetInteger("isChange", 1);
        }
        if (coll.gameObject.tag == "pan")//碰到锅，社团等级变大
        {
            isClub = true;
            aniTimecount_Club = 0.4f;
            a_Club.SetInteger("isChange", 1);
            club += 5;
            PlayerPrefs.SetInt("club", club);
        }
    }

    void AniControl()
    {
        if (isGPA)
        {
            aniTimecount_GPA -= Time.deltaTime;
            if (aniTimecount_GPA < 0)
            {
                // Clears only while the value is still 1, so a different value, such as the 2 that
                // count writes, is left alone.
                if (a_GPA.GetInteger("isChange") == 1)
                {
                    a_GPA.SetInteger("isChange", 0);
                }
                isGPA = false;
            }
        }
        if (isClub)
        {
            aniTimecount_Club -= Time.deltaTime;
            if (aniTimecount_Club < 0)
            {
                if (a_Club.GetInteger("isChange") == 1)
                {
                    a_Club.SetInteger("isChange", 0);
                }
                isClub = false;
            }
        }
    }

    bool isMoveLeft()
    {
        switch (axis)
        {
            case 0:
                // At exactly 35 both this band and the right band match, while 0–5 and 70–300
                // match neither and act as a dead zone.
                if (gyroX >= 5 && gyroX <= 35)
                    return true;
                break;
            case -1:
                if(gyroY >= 275&& gyroY <= 355)
                    return true;
                break;
            case 1:
                if (gyroZ >= 275 && gyroZ <= 355)
                    return true;
                break;
        }
        // An axis value outside -1, 0 and 1 never reports a tilt, so only the arrow keys move the
        // character.
        return false;
    }

    bool isMoveRight()
    {
        switch (axis)
        {
            case 0:
                if ((gyroX >= 35 && gyroX <= 70) || (gyroX >= 300 && gyroX <= 360))
                    return true;
                break;
            case -1:
                if (gyroY >= 5 && gyroY <= 85)
                    return true;
                break;
            case 1:
                if (gyroZ >= 185 && gyroZ <= 265)
                    return true;
                break;
        }
        return false;
    }
}
