/*
 * Once start is true, each LateUpdate places this object 2.2 units ahead of the player on x and
 * leaves its y and z unchanged.
 */
using UnityEngine;

public class backgroundFollow : MonoBehaviour {
    public Transform player;
    public GameObject background;
    public bool start;
    // Use this for initialization
    void Start()
    {
      
    }

    void LateUpdate () {
        if (start)
        {
            transform.position = new Vector3(player.position.x + 2.2f, transform.position.y, transform.position.z);
        }
        

    }
}
