using UnityEngine;
using System.Collections.Generic;
using System.Xml.Linq;

/// <summary>
/// Strings are read on the first GetText, so texts can be asked for before this object wakes. Any
/// language without its own file falls back to English.
/// </summary>
public class TextManager : MonoSingletonPersistent<TextManager>
{
	public Font font;

	private static Dictionary<string, string> strings;

	public static string GetText(string key)
	{
		if (strings == null) LoadStrings();
		string text;
		if (strings.TryGetValue(key, out text)) return text;
		return key;
	}

	private static void LoadStrings()
	{
		strings = new Dictionary<string, string>();
		TextAsset txtAsset = Resources.Load("Text/" + GameManager.Instance.language.ToString(), typeof(TextAsset)) as TextAsset;
		if (txtAsset == null) txtAsset = Resources.Load("Text/English", typeof(TextAsset)) as TextAsset;

		XDocument stringsXmlDoc = XDocument.Parse(txtAsset.text);
		foreach (XElement stringXml in stringsXmlDoc.Descendants("string"))
		{
			strings[stringXml.Attribute("key").Value] = stringXml.Value;
		}
	}

	/// <summary>
	/// Breaks at spaces so no line is longer than width; a longer word stands on its own line.
	/// </summary>
	public static string WrapText(string text, int width)
	{
		string wrapped = string.Empty;
		int lineLength = 0;
		foreach (string word in text.Split(' '))
		{
			if (lineLength > 0 && lineLength + 1 + word.Length > width)
			{
				wrapped += "\n";
				lineLength = 0;
			}
			else if (lineLength > 0)
			{
				wrapped += " ";
				lineLength++;
			}
			wrapped += word;
			lineLength += word.Length;
		}
		return wrapped;
	}

	public void RequestCharactersInTexture(string characters)
	{
		if (font != null) font.RequestCharactersInTexture(characters);
	}
}
