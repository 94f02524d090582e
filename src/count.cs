/*
 * Keeps the GPA score, which starts at 5 and drops by 0.12 on each ddl collision, saving it to
 * PlayerPrefs for the end screens. On ddl or pan hits it sets the matching animator's isChange to
 * 2, and AniControl clears it after 0.4 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class count : MonoBehaviour {

    public Text nowhair;
    public Text truehair;

    private float GPA = 5f;//绩点
    private bool gyinfo;
    private Gyroscope gyro;
    public Animator a_GPA;
    public Animator a_Club;
    private bool isGPA = false;
    private bool isClub = false;
    private float aniTimecount_GPA = 0.4f;
    private float aniTimecount_Club = 0.4f;

    // Use this for initialization
    void Start () {
        gyinfo = SystemInfo.supportsGyroscope;
        gyro = Input.gyro;
        gyro.enabled = true;
    }
	
	// Update is called once per frame
	void Update () {
        AniControl();
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "ddl")
        {
            // Example: ten hits leave 5 - 1.2 = 3.8, shown as 3.8 by the f1 format; the float is
            // not clamped at zero.
            GPA -= 0.12f;
            PlayerPrefs.SetFloat("GPA", GPA);
            a_GPA.SetInteger("isChange", 2);
            isGPA = true;
            aniTimecount_GPA = 0.4f;
        }
        if (coll.gameObject.tag == "pan")
        {
            a_Club.SetInteger("isChange", 2);
            isClub = true;
            aniTimecount_Club = 0.4f;
        }
    }

    void AniControl()
    {
        if (isGPA)
        {
            aniTimecount_GPA -= Time.deltaTime;
            if (aniTimecount_GPA < 0)
            {
                // Only a 2 is cleared, so a 1 written to the same parameter by chara is not reset
                // here.
                if (a_GPA.GetInteger("isChange") == 2)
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
                if (a_Club.GetInteger("isChange") == 2)
                {
                    a_Club.SetInteger("isChange", 0);
                }
                isClub = false;
            }
        }
    }
}
