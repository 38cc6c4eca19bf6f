/*
 * Runs the three-frame texture-offset animation while pause is true, starting inactive. Complete
 * stops it and shows the tishi2 prompt and run button; Bird4 plays the camera's audio, hides
 * those, activates bird4 and starts its DOTweenPath, then deactivates this object.
 */
using UnityEngine;
using DG.Tweening;

public class bird3 : MonoBehaviour
{
    private int frameNumber = 10;
    private float timer;
    private int frameCount;
    private bool pause = true;
    public GameObject runButton;
    public GameObject tishi2;
    public GameObject bird4;
    void Start () {
        gameObject.SetActive(false);
	}
	
	void Update () {
        // Unlike bird2, pause being true here means the animation runs.
        if (pause)
        {
			timer += Time.deltaTime;
			if (timer >= 1f / frameNumber)
			{
				frameCount++;
				timer -= 1f / frameNumber;
				int index = frameCount % 3;
				GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0.3333333f * index, 0));
			}
		}
	}
    public void Complete()
    {
        pause = false;
        tishi2.gameObject.SetActive(true);
        runButton.gameObject.SetActive(true);
    }
    public void Bird4()
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().Play();
        runButton.SetActive(false);
        bird4.gameObject.SetActive(true);
        bird4.GetComponent<DOTweenPath>().DOPlay();
        tishi2.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
