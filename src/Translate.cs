/*
 * On Start, switches the language manager to zh-CHT and replaces each assigned Text's content with
 * the value looked up using that content as the key, while Trans looks up a single key.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class Translate : MonoBehaviour {

	public Text[] text;

	// Use this for initialization
	void Start () {
		TranslateNow ();
	}

	public void TranslateNow () {
		for (int i=0; i<text.Length; i++){
			LanguageManager.Instance.ChangeLanguage("zh-CHT");
			text[i].text = LanguageManager.Instance.GetTextValue(text[i].text);
		}
	}

	public static string Trans (string text){
		return LanguageManager.Instance.GetTextValue(text);
	}
}
