using UnityEngine;
//这个空间是DoTween快捷执行的空间
using DG.Tweening;
//主要是设置物体的运动
public class Game_Mananger : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
        //把物体移动到4的位置
        transform.DOMoveX(4f, 1)
        //补间运动
        .SetEase(Ease.InBack)
        //创建匿名委托
        .OnPlay(()=>myBack())
        //动画执行完毕时执行的方法
        .OnComplete(
            //创建一个匿名委托
            () => myBack());
    }

    public void myBack()
    {
        Debug.Log("123");
    }
}
