// Test helper: builds the scene as play/ does, with its own PlayerPrefs file, and drives it with play/'s commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Session : IDisposable
{
	readonly string m_prefs = Path.GetTempFileName();
	readonly TextWriter m_out = Console.Out, m_error = Console.Error;
	public readonly StringWriter Output = new StringWriter();
	public readonly StringWriter Errors = new StringWriter();

	// prefs: "key=value" ints stored before the scene loads, e.g. "gamePlayCount=1".
	public Session(params string[] prefs)
	{
		Console.SetOut(Output);
		Console.SetError(Errors);
		PlayerPrefs.FilePath = m_prefs;
		PlayerPrefs.DeleteAll();
		foreach (string pref in prefs)
		{
			string[] pair = pref.Split('=');
			PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
		}
		Scene.Build();
	}

	public void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Run(command, Output);
		}
	}

	// The last thing drawn with this style, or null.
	public GUI.Record Find(string style)
	{
		return GUI.records.LastOrDefault(r => r.style == style);
	}

	public string Texts()
	{
		return string.Join("|", GUI.records.Select(r => r.text));
	}

	public void Click(string style)
	{
		GUI.Record button = Find(style);
		Assert.True(button != null, "not drawn: " + style);
		Run(string.Format(System.Globalization.CultureInfo.InvariantCulture, "click {0} {1}",
			button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2));
	}

	// What `show` prints now.
	public string Show()
	{
		Output.GetStringBuilder().Clear();
		Run("show");
		return Output.ToString();
	}

	public AngryBabaUI UI
	{
		get { return (AngryBabaUI)UnityEngine.Object.FindObjectOfType(typeof(AngryBabaUI)); }
	}

	// Waits out the logo, skips the intro pages and waits for the main menu.
	public void ToMainMenu()
	{
		Run("wait 10.5", "click 400 300", "wait 2.5");
		Assert.Equal(AngryBabaUI.UIState.MAINMENU, UI.currState);
	}

	public void Dispose()
	{
		Console.SetOut(m_out);
		Console.SetError(m_error);
		File.Delete(m_prefs);
		Assert.Equal("", Errors.ToString());
	}
}
