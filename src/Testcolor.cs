using UnityEngine;

public class Testcolor : MonoBehaviour {
    /// <summary>
    /// Assigned in the Inspector; nothing here reads it.
    /// </summary>
    public Material a;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
