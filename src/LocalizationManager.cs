using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the game's texts in one language, read from Resources/Languages/(language).txt, where
/// each line is "id=text".
/// </summary>
public class LocalizationManager
{
	private static LocalizationManager instance;
	private readonly Dictionary<int, string> texty = new Dictionary<int, string>();

	public static LocalizationManager Instance
	{
		get
		{
			if (instance == null) { instance = new LocalizationManager(); }
			return instance;
		}
	}

	public void LoadSystemLanguage()
	{
		TextAsset soubor = Resources.Load<TextAsset>("Languages/" + Application.systemLanguage);
		// A language without its own file falls back to English.
		if (soubor == null) { soubor = Resources.Load<TextAsset>("Languages/English"); }
		texty.Clear();
		foreach (string radek in soubor.text.Split('\n'))
		{
			int rovnitko = radek.IndexOf('=');
			if (rovnitko > 0) { texty[int.Parse(radek.Substring(0, rovnitko))] = radek.Substring(rovnitko + 1).Trim(); }
		}
	}

	/// <summary>
	/// An id the language does not have gives an empty text.
	/// </summary>
	public string GetText(int id)
	{
		string text;
		return texty.TryGetValue(id, out text) ? text : "";
	}
}
