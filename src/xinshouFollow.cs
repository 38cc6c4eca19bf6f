/*
 * Each frame, finds the Player-tagged object and places this object six units to its right at a
 * fixed z, with y following the player within a band.
 */
using UnityEngine;

public class xinshouFollow : MonoBehaviour
{
    private GameObject bird;       //要跟随的鸟
    private Transform birdTransform;     //不断变化的鸟坐标
    public static xinshouFollow followBird;  //主角鸟

    // Update is called once per frame
    void Update()
    {
        bird = GameObject.FindGameObjectWithTag("Player");     //寻找标签为“Player”的主角
        birdTransform = bird.transform;                 //获得主角鸟的坐标
        Vector3 birdPos = birdTransform.position;         //鸟的位置
        // Example: player y 2.5 gives -0.5, which is kept; y 5 gives 2, clamped to -0.2; y 0 gives
        // -3, clamped to -2.2.
        float length = birdPos.y - 3;
        if (length <= -2.2f)
        {
            length = -2.2f;
        }
        if (length > -0.2)
        {
            length = -0.2f;
        }
        //相机的XY坐标都有偏移
        transform.position = new Vector3(birdPos.x + 6, length, -92.75f);
    }
}
