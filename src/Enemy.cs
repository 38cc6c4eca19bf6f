using UnityEngine;

/// <summary>
/// Fires a bullet to the left every fireRate seconds until CancelInvoke. Child 0 holds its sprite, child 1
/// its red light.
/// </summary>
public class Enemy : MonoBehaviour {
	public GameObject bullet;
	public float fireRate = 2;

	void Start () {
		InvokeRepeating ("Fire", fireRate, fireRate);
	}

	void Fire () {
		GameObject b = Instantiate (bullet, transform.position, Quaternion.identity);
		b.GetComponent<Rigidbody> ().velocity = new Vector3 (-4, 0, 0);
		Destroy (b, 6);
	}
}
