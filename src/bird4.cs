/*
 * Animates the same three-frame strip and, while _oil is false, drains the shared teachOil oil
 * value. Complete freezes the animation, halts the drain and shows prompts; Down restarts both and
 * plays this object's DOTweenAnimation. Touching an Oil-tagged collider adds 30 and hides it; last
 * halts the drain and swaps prompts, and load stores 2 under "ii" before loading scene "01".
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class bird4 : MonoBehaviour
{
    private int frameNumber = 10;
    private float timer;
    private int frameCount;
    private bool pause = true;
    public GameObject tishi3;
    public GameObject jump3;
    bool down = false;
    bool _oil = false;
    public GameObject tishi4;
    void Start () {
        gameObject.SetActive(false);
	}
	
	void Update () {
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
        if (!_oil)
        {
            // Scaled by frame time, so each second of play removes 8 whatever the frame rate.
            teachOil.oilTeach.oilValue -= 8 * Time.deltaTime;
        }
	}
    public void Complete()
    {
        _oil = true;
        pause = false;
        tishi3.SetActive(true);
        jump3.gameObject.SetActive(true);
    }
    public void Down()
    {
        _oil = false;
        GameObject.Find("Main Camera").GetComponent<AudioSource>().Play();
        pause = true;
        tishi3.SetActive(false);
        GetComponent<DOTweenAnimation>().DOPlay();
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Oil")
        {
            other.GetComponent<AudioSource>().Play();
            teachOil.oilTeach.oilValue += 30;
            other.gameObject.SetActive(false);
        }
    }
    public void last()
    {
        _oil = true;
        tishi3.SetActive(false);
        tishi4.SetActive(true);
    }
    public void load()
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("ii", 2);
        SceneManager.LoadScene("01");
    }
}
