/*
 * Once at start, stretches this object's local Y scale to a random value from 1 to 4, keeping x
 * and z, and moves it to a position read from hs.
 */
using UnityEngine;

public class Down : MonoBehaviour {
    //手势角度
    float angle;
    private Vector3 pos;
    private Vector3 currentLocalScale;
    //获得火山的数据脚本
    public huoshan hs;
    // Use this for initialization
    void Start () {
        // Invoke with zero delay runs UpRange through Unity's scheduler instead of inline; hs must
        // be assigned by then.
        Invoke("UpRange",0);
    }

    public void UpRange()
    {
        currentLocalScale = transform.localScale;
        //该物体随机往上生成（变大）
        transform.localScale = new Vector3(currentLocalScale.x, Random.Range(1f, 4f),currentLocalScale.z);
        //获取该物体出于Y轴的位置
        pos = transform.localPosition;
        //将该物体的位置来控制，防止往上生成后，单帧运动上去导致左边变形运动
        transform.localPosition = new Vector3(hs.pos_x, hs.scale_y - 7.5f, 0);
    }
}
