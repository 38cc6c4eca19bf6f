/*
 * Drives the end-of-run results panel, which hides itself at start. It saves best score, total
 * distance and gold, and offers quit, settings, return to menu and restart.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour
{
		
		public static menu _instance;
		public Text nowScoreText;
		public Text highScoreText;
		private float gold;
		private float totalDistance;
		public GameObject settingPanel;
		public Image JinggaoImage;


	

		// Use this for initialization
		void Start ()
		{

				_instance = this;
				this.gameObject.SetActive (false);


		}

		public void UpdateScore (float nowScore)
		{
				float highScore = PlayerPrefs.GetFloat ("score");
				if (nowScore > highScore) {
						// The stored high score is only replaced by a strictly larger score.
						highScore = nowScore;
				}
				PlayerPrefs.SetFloat ("score", highScore);
				nowScoreText.text = nowScore + "";
				highScoreText.text = highScore + "";
		
				totalDistance = PlayerPrefs.GetFloat ("distance");
				PlayerPrefs.SetFloat ("distance", totalDistance += nowScore);
				gold = PlayerPrefs.GetFloat ("gold");
		
				// Gold is the score divided by 10 on difficulty 0, otherwise by 7, truncated.
				// After a continue, only the score gained since the first death counts. For
				// example, a final score of 500 after a first death at 345 on difficulty 0 gives
				// (500 - 345) / 10 = 15 gold.
				if (back.firstEnd == 0) {
						if (Up.up.difficulty == 0) {
								PlayerPrefs.SetFloat ("gold", gold += (int)(nowScore / 10));
						} else {
								PlayerPrefs.SetFloat ("gold", gold += (int)(nowScore / 7));
						}
				} else {
						if (Up.up.difficulty == 0) {
								PlayerPrefs.SetFloat ("gold", gold += (int)((nowScore - gameMangers._instance.fristScore) / 10));
						} else {
								PlayerPrefs.SetFloat ("gold", gold += (int)((nowScore - gameMangers._instance.fristScore) / 7));
						}
				}
		}

		public void Quit ()
		{
				Application.Quit ();
		}
		//打开设置面板
	public void OpenSetting(){

		JinggaoImage.gameObject.SetActive (false);
		settingPanel.SetActive (true);
	
	}
		//回主菜单
		public void Menu ()
		{
				// Resetting back.firstEnd before leaving the scene means the next run starts with
				// a continue available again.
				back.firstEnd = 0;
				SceneManager.LoadScene ("Start"); //开始界面
		}


		//重新开始
		public void Restart ()
		{
			back.firstEnd = 0;
				SceneManager.LoadScene ("Main");
		}
		
}
