using System.Collections.Generic;
using UnityEngine;

namespace Yishimu
{
	/// <summary>
	/// Holds the words of the loaded language, read from Resources/Language/NAME as key=value lines.
	/// </summary>
	public class LanguageManager : SingleTonMono<LanguageManager>
	{
		private Dictionary<string, string> words = new Dictionary<string, string> ();

		public void loadLanguage (string name)
		{
			words.Clear ();
			foreach (string line in Resources.Load<TextAsset> ("Language/" + name).text.Split ('\n')) {
				string[] pair = line.Split (new[] { '=' }, 2);
				if (pair.Length == 2) {
					words [pair [0].Trim ()] = pair [1].Trim ();
				}
			}
		}

		public string GetText (string key)
		{
			return words [key];
		}
	}
}
