// Stand-in for NGUI's Localization: a key table per language.
using System.Collections.Generic;

public class Localization
{
	public static readonly Localization instance = new Localization();

	/// <summary>
	/// Setting this loads nothing in this stub, unlike NGUI, where setting it loads that language's
	/// text.
	/// </summary>
	public string currentLanguage { get; set; } = "English";

	// Only English has a table; another language shows the keys themselves
	private static readonly Dictionary<string, Dictionary<string, string>> s_tables = new Dictionary<string, Dictionary<string, string>>
	{
		["English"] = new Dictionary<string, string>
		{
			["Bonus"] = "Bonus",
			["Prize"] = "Prize",
			["Ruby"] = "Ruby",
			["Try Register?"] = "The score was not registered. Try again?",
			["SkillTap"] = "Skill",
			["ItemTap"] = "Item",
			["SkinTap"] = "Skin",
			["Acheive"] = "Achievements",
			["StatsTap"] = "Stats",
			["Start"] = "Start",
			["CompletePayment"] = "Payment complete.",
			["Ok"] = "OK",
			["Cancel"] = "Cancel",
		},
	};

	public string Get(string key)
	{
		Dictionary<string, string> table;
		string text;
		if (s_tables.TryGetValue(currentLanguage, out table) && table.TryGetValue(key, out text))
			return text;
		return key;
	}
}
