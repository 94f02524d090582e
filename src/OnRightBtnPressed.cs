/*
 * While a pointer is held on this UI element, RushRight is called on the object named chara every
 * frame; lifting the pointer or dragging it off the element stops the calls.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OnRightBtnPressed : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    private bool isDown = false;//判断是否保持按下
    private float lastIsDownTime;
    private float delay = 0.2f;
    void Update()
    {
        if (isDown)//如果保持按下，执行冲刺判定
        {
            // Each call adds another rightward impulse, so holding longer keeps building speed.
            GameObject.Find("chara").GetComponent<chara>().RushRight();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isDown = true;
        lastIsDownTime = Time.time;//记录下按下的时间
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isDown = false;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        isDown = false;
    }
}
