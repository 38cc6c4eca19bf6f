using UnityEngine;
using UnityEngine.UI;

namespace Yishimu
{
	/// <summary>
	/// Sits on a Text with a key; the canvas's "UITextChangeLanguage" broadcast sets the Text from the
	/// loaded language.
	/// </summary>
	public class UIText : MonoBehaviour
	{
		public string key;

		void UITextChangeLanguage ()
		{
			GetComponent<Text> ().text = SingleTonMono<LanguageManager>.Instance.GetText (key);
		}
	}
}
