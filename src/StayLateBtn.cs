/*
 * A press fires the character's StayLate skill once, shows the cooldown sprite and starts an
 * eight-second countdown in TcountDown. When the countdown runs out, the sprite, text and timer
 * reset so the button works again. Presses and the countdown both wait while Time.timeScale is
 * zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class StayLateBtn : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler

{
    public Text TcountDown;
    private bool _isPressed = false;
    public Sprite StayUp_cd;
    public Sprite StayUp_up;
    private float CD = 8f;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (_isPressed && Time.timeScale != 0)
        {
            CD -= Time.deltaTime;
            // The cast truncates, so 7.6 seconds left shows as 7 and the final second shows as 0.
            TcountDown.text = "" + (int)CD;
            if (CD < 0)
            {
                CD = 8f;
                _isPressed = false;
                this.gameObject.GetComponent<Image>().sprite = StayUp_up;
                TcountDown.text = "";
            }
        }

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!_isPressed && Time.timeScale != 0)
        {
            GameObject.Find("chara").GetComponent<chara>().StayLate();
            this.gameObject.GetComponent<Image>().sprite = StayUp_cd;
            _isPressed = true;
        }

    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }

    public void OnPointerExit(PointerEventData eventData)
    {

    }
}
