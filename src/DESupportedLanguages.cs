/*
 * Holds a fixed table of ten languages that the static constructor builds once. A language's index
 * is its position in that list, and every lookup goes through that index. Callers can find an
 * index from a nice-name id, fetch a language by index, or read the count.
 */
using System.Collections.Generic;

/// <summary>
/// Simple class to list all languages we support. "Index" here being the language index.
/// </summary>
public static class DESupportedLanguages
{
	public struct Language
	{
		private string _languageId;	// e.g., "English"
		private string _niceNameId; // e.g., "language_english", which you must call Loc.Get() on to get the nice name

		public Language(string name, string niceNameId) 
		{
			_languageId = name;
			_niceNameId = niceNameId;
		}

		public string languageId { get { return _languageId; } }
		public string niceNameId { get { return _niceNameId; } }
	};
	
	/// <summary>
	/// The order of the Add calls fixes each language's index, so inserting an entry shifts the
	/// index of every language after it.
	/// </summary>
	static List<Language> supportedLanguages;
	
	static DESupportedLanguages()
	{
		supportedLanguages = new List<Language>();
		supportedLanguages.Add(new Language("English", "language_english"));
		supportedLanguages.Add(new Language("French", "language_french"));
		supportedLanguages.Add(new Language("Italian", "language_italian"));
		supportedLanguages.Add(new Language("German", "language_german"));
		supportedLanguages.Add(new Language("Polish", "language_polish"));
		supportedLanguages.Add(new Language("Portuguese", "language_portuguese"));
		supportedLanguages.Add(new Language("Spanish", "language_spanish"));
		supportedLanguages.Add(new Language("Russian", "language_russian"));
		supportedLanguages.Add(new Language("Persian", "language_persian"));
		supportedLanguages.Add(new Language("Arabic", "language_arabic"));
	}

	/// <summary>
	/// The search compares niceNameId, not languageId, and returns the first match. For example,
	/// "language_polish" gives 4, while "Polish" gives -1.
	/// </summary>
	public static int GetLanguageIndex(string niceNameId)
	{
		int langIndex = -1; // unknown

		for (int i = 0; i < supportedLanguages.Count; i++)
		{
			if(supportedLanguages[i].niceNameId == niceNameId)
			{
				langIndex = i;
				break;
			}
		}

		return langIndex;
	}

	/// <summary>
	/// There is no range check here, so an index outside 0 to count-1 throws
	/// ArgumentOutOfRangeException from the List indexer.
	/// </summary>
	public static Language GetByIndex(int index)
	{
		return supportedLanguages[index];
	}
	
	public static int count { get { return supportedLanguages.Count; } }
}
