/*
 * Rolls a physics body from the horizontal and vertical input axes and counts pickups. Each
 * trigger with a PickUp-tagged collider adds a point, updates the text and destroys the pickup,
 * showing Wintext at 17.
 */
using UnityEngine;
using UnityEngine.UI;


public class Player : MonoBehaviour {
    //小鸟的位置与移动
    Rigidbody rd;
    //拾取的时间
    int score = 0;
    //text为当文字达到20什么反应
    public Text text;
    //提示框
    public GameObject Wintext;
    // Use this for initialization
    void Start () {
        //获取刚体组件
        rd = GetComponent<Rigidbody>();
	}
    //移动速度
    public int force = 5;

    // Update is called once per frame
    void Update () {
        //获取水平和垂直轴的状态
        float moveHorizontal = Input.GetAxis("Horizontal");
        // Axes are scaled by force, so full input on both with force 5 pushes with (5,0,5) every
        // frame.
        float moveVertical = Input.GetAxis("Vertical");

        //在刚体上添加一个方向上的力改变方向
        rd.AddForce(new Vector3(moveHorizontal, 0, moveVertical) * force);
    }
    //把该物体摧毁
    private void OnCollisionEnter(Collision collision)
    {
        // Solid PickUp colliders are destroyed without scoring.
        if(collision.collider.tag == "PickUp")
        {
            //on的方法进行摧毁
           Destroy(collision.collider.gameObject);
        }
    }

    private void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "PickUp")
        {
            score = score + 1;
            //设置文字
            text.text = score.ToString() ;
            //最后的
            if(score == 17)
            {
                // Uses ==, so the win text shows only when the count is exactly 17.
                Wintext.SetActive(true);
            }
            Destroy(collider.gameObject);
        }
    }
}
