/*
 * Each frame, finds the Player-tagged object and copies its x into the camera's position, keeping
 * the camera's own y and z.
 */
using UnityEngine;
//该脚本用来控制相机跟随
public class xinshouCamera : MonoBehaviour
{
    private Transform player;
    // Use this for initialization
    void Start()
    {

    }

    private void LateUpdate()
    {
    }

    //跟随主角
    void Update()
    {
        //主角部分
        player = GameObject.FindGameObjectWithTag("Player").transform;

        transform.position = new Vector3(player.position.x, transform.position.y, transform.position.z);
    }
}
