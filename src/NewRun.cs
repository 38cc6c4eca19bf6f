/*
 * Turns a held UI press into a one-time run state. The pointer callbacks record whether the button
 * is down and when the press began. Update hides tishi2 and sets RunButtonDown once the press has
 * lasted longer than delay. Nothing here clears RunButtonDown, so this happens once.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;//DOTween动画系统的命名空间
public class NewRun : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler {
    //是否按下跑步键
    bool isDown;
    //按下时间
    float lastIsDownTime;
    //Player变量
    GameObject birdGameObject;
    //是否按下按键
    bool RunButtonDown;
    //跑步提示
    public GameObject tishi2;
    //控制时间的变量
    float delay = 0.05f;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        print(isDown);
        // Example: press at 2.00s and Update at 2.06s gives 0.06, which exceeds 0.05 and fires.
        if (isDown&&RunButtonDown==false)
        {
            print("213");
            //如果Time.time-上次按下按键时间>延迟，改变烧火的显示状态，改变按下按键的状态，更改上次按下按键的时间
            if(Time.time - lastIsDownTime > delay)
            {
                //烧火和跑步的提示关闭
                tishi2.SetActive(false);
                //按下按键状态为真
                RunButtonDown = true;
                print("213");
                //上次按下按键的时间为上一次的时间
                lastIsDownTime = Time.time;
            }
        }
    }
    //按下按键
    public void OnPointerDown(PointerEventData eventData)
    {
        print("465");
        isDown = true;
        // Restarting the timer here makes delay count from this press.
        lastIsDownTime = Time.time;
    }
    //放开按键
    public void OnPointerUp(PointerEventData eventData)
    {
        // Releasing before delay passes stops Update from firing.
        isDown = false;
    }
    //一轮按键结束
    public void OnPointerExit(PointerEventData eventData)
    {
    }
}
