using UnityEngine;
using DG.Tweening;//动画组件
public class Oil : MonoBehaviour
{
    private Tween myTween;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //当我鼠标左键点击
        if (Input.GetMouseButtonDown(0))
        {
            //我就播放动画
            GetComponent<DOTweenPath>().DOPlay(); 
        }
    }
}
