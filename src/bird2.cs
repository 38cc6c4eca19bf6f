/*
 * Cycles a three-frame sprite strip at ten frames per second by shifting the texture offset,
 * starting inactive. Complete freezes it and shows Click2 and JumpText2; Jump2 spends 10 shared
 * oil, starts bird3's DOTweenPath, hides the prompts, plays camera audio and destroys this object.
 */
using UnityEngine;
using DG.Tweening;

public class bird2 : MonoBehaviour
{
    private int frameNumber = 10;
    public float timer;
    public int frameCount;
    private bool pause = false;
    bool _bird2 = false;
    public GameObject bird3;
    public GameObject JumpText2;
    public GameObject Click2;

    void Start () {
        gameObject.SetActive(false);
	}
	
	void Update () {
        if (!pause)
        {
            timer += Time.deltaTime;
            if (timer >= 1f / frameNumber)
            {
                frameCount++;
                timer -= 1f / frameNumber;
                // For example, frameCount 4 gives index 1 and offset 0.333, the second of three
                // frames.
                int index = frameCount % 3;
                GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0.3333333f * index, 0));
            }
        }
	}
    public void Complete()
    {
        pause = true;
        Click2.gameObject.SetActive(true);
        JumpText2.gameObject.SetActive(true);
    }
    public void Jump2()
    {
        teachOil.oilTeach.oilValue -= 10;

        bird3.gameObject.SetActive(true);
        bird3.GetComponent<DOTweenPath>().DOPlay();
        JumpText2.gameObject.SetActive(false);
        Click2.gameObject.SetActive(false);
        GameObject.Find("Main Camera").GetComponent<AudioSource>().Play();
        Destroy(gameObject);
    }
}
