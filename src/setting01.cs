/*
 * Runs the settings panel. It shows saved totals whenever the panel is opened and stores music and
 * BGM volumes from sliders. It can also clear saved stats and switch the language, then broadcast
 * to the canvas so the texts and images update.
 */
using UnityEngine;
using UnityEngine.UI;
using Yishimu;

public class setting01 : MonoBehaviour
{
		//选择难度的界面
		public Text DistanceText;
		public GameObject difficultyPage;
		public Text times;
		public Image makeSure;
		public Slider MusicSlider;
		public Slider BGMSlider;
	//开启语言选项界面
	public GameObject languageChangePanel;
	public GameObject canvas;
	public GameObject bgmPlayer;
	public AudioSource[] allSources;
		//显示距离值
		private void OnEnable ()
		{

				// OnEnable runs on every opening, so the totals are current each time the panel is
				// shown.
				DistanceText.text = PlayerPrefs.GetFloat ("distance") + " ";

				times.text = PlayerPrefs.GetInt ("deadTimes").ToString ();

		}

		void Start ()
		{

			// Only sources assigned in allSources are changed here.
			if (allSources.Length > 0) {
					foreach (var a in allSources) {
							a.volume = PlayerPrefs.GetFloat ("MusicValue", 1);
						
						a.mute = PlayerPrefs.GetInt ("pause") == 1;

					}
			}


			// Both volumes default to 1 when nothing has been saved yet.
			BGMSlider.value = PlayerPrefs.GetFloat ("BGMValue", 1);
			MusicSlider.value = PlayerPrefs.GetFloat ("MusicValue", 1);
			bgmPlayer.GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("BGMValue", 1);

		}

		//关闭设置界面
		public void SettingReturn ()
		{
				this.gameObject.SetActive (false);
		}

		//改变音量
		public void ChangeMusicVolume ()
		{
			
			
				PlayerPrefs.SetFloat ("MusicValue", MusicSlider.value);
				
				//循环设置音源的音量
			
			if (allSources.Length > 0) {
					foreach (var a in allSources) {
							
					// This reads back the value just stored, so each listed source gets the
					// slider's music value.
					a.volume=PlayerPrefs.GetFloat("MusicValue");

						}

				// BGMValue is reapplied after the loop, so the BGM player keeps its own volume if
				// it is also in allSources. This only happens when allSources is not empty.
				bgmPlayer.GetComponent<AudioSource>().volume	=PlayerPrefs.GetFloat("BGMValue", 1);
				}
			
			
		}

	public void ChangeBGMVolume ()
	{
		
		
		PlayerPrefs.SetFloat ("BGMValue", BGMSlider.value);
		
			bgmPlayer.GetComponent<AudioSource>().volume=PlayerPrefs.GetFloat("BGMValue");
		
		
	}


		//确认
		public void MakeSure ()
		{
				makeSure.gameObject.SetActive (true);
		}

		//恢复默认
		public void CleanValue ()
		{
				// Clears the saved best score, total distance and death count. Gold is not
				// touched.
				PlayerPrefs.SetFloat ("score", 0);
				PlayerPrefs.SetFloat ("distance", 0);
				PlayerPrefs.SetInt ("deadTimes", 0);
				print (PlayerPrefs.GetInt ("deadTimes", 0));
				DistanceText.text = 0 + " ";
				times.text = "0";
				makeSure.gameObject.SetActive (false);
		}

		//恢复默认的确定面板
		public void CloseSure ()
		{
				print ("qwer");
				makeSure.gameObject.SetActive (false);
		}

		//选择难度
		public void Difficulty ()
		{
				difficultyPage.SetActive (true);
		}

	//打开语言设置面板
	public void OpenLanguagePanel (){
		
		
		languageChangePanel.SetActive (true); 
	
	}

	//关闭语言设置面板
	public void CloseLanguagePanel(){
	
	
		languageChangePanel.SetActive (false); 
	}

	//语言设置 中文  英文
	

	public void Chinese ()
	{
		// The broadcast reloads the texts only when the value actually changes.
		if (PlayerPrefs.GetInt ("language")!=0) {



			PlayerPrefs.SetInt ("language", 0);
		
	
				SingleTonMono<LanguageManager>.Instance.loadLanguage ("Chinese");
			
			//菜单
			canvas.BroadcastMessage ("UITextChangeLanguage");
			// DontRequireReceiver avoids an error when no object on the canvas handles image
			// changes.
			canvas.BroadcastMessage("UIImageChangeLanguage",SendMessageOptions.DontRequireReceiver);
		

	


		}
		
		

		
	
		// The panel closes whether or not the language changed.
		languageChangePanel.SetActive (false); 
	
	}

	public void English(){

		// Value 1 is English. Any value other than 0 is also treated as English when gameMangers
		// loads the scene.
		if (PlayerPrefs.GetInt ("language")!=1) {

			PlayerPrefs.SetInt ("language", 1);
			SingleTonMono<LanguageManager>.Instance.loadLanguage ("English");

			//菜单
			canvas.BroadcastMessage ("UITextChangeLanguage");
			canvas.BroadcastMessage("UIImageChangeLanguage",SendMessageOptions.DontRequireReceiver);		
			

		}
		
		
		
		
		
			
			languageChangePanel.SetActive (false); 
		
		
	}
}
