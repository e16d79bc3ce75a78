using System.Text.RegularExpressions;

/// <summary>
/// Chat words filter: each listed word, as a whole word in any case, is masked with one '*' a letter.
/// </summary>
public class FilterLibrary {
	static string[] filteredWords = { "fuck", "fucker", "fucking", "shit", "bitch", "bastard", "asshole", "ass",
		"dick", "cunt", "slut", "whore", "piss", "crap", "damn", "idiot", "stupid", "moron" };

	static Regex wordsPattern = new Regex ("\\b(" + string.Join ("|", filteredWords) + ")\\b", RegexOptions.IgnoreCase);

	public static string FilterText (string text)
	{
		if (string.IsNullOrEmpty (text)) {
			return text;
		}
		return wordsPattern.Replace (text, m => new string ('*', m.Value.Length));
	}
}
