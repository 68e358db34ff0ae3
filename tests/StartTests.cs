/*
 * Drives the game through a Session that takes scripted commands such as waits, keys, clicks and
 * presses. The tests cover the intro, the main menu and its screens, the sound switch, the exit
 * dialog, sign-in and button layout. Checks read the session state and GUI.records, which lists
 * what the last frame drew, plus shared statics such as CameraFade.alpha, PlayerPrefs,
 * AudioSource.oneShots and Engine.quit. Each test opens its own Session in a using block, some
 * with starting prefs given as "key=value".
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	const AngryBabaUI.UIState Menu = AngryBabaUI.UIState.MAINMENU;

	// Every button drawn in the last frame is whole (not cut by the screen or its group) and apart from the others.
	static void Apart()
	{
		// Only records of kind Button count, and an empty list fails, so a screen that drew no
		// buttons cannot pass.
		Rect[] b = GUI.records.Where(r => r.kind == "Button").Select(r => r.rect).ToArray();
		Assert.NotEmpty(b);
		for (int i = 0; i < b.Length; ++i)
		{
			Assert.True(b[i].width >= 50 && b[i].height >= 50, "cut: " + b[i]);
			for (int j = 0; j < i; ++j)
			{
				// Rects overlap only when they cross on both axes with strict comparisons: a
				// button at x 0 with width 100 and another at x 100 are apart, because 100 < 100
				// is false.
				Assert.False(b[i].x < b[j].x + b[j].width && b[j].x < b[i].x + b[i].width
					&& b[i].y < b[j].y + b[j].height && b[j].y < b[i].y + b[i].height, b[i] + " overlaps " + b[j]);
			}
		}
	}

	[Fact]
	public void IntroShowsTheLogoAndThreePagesWithFadesThenTheMainMenu()
	{
		using (Session s = new Session())
		{
			// There are four slots of 3 + 6 + 1 = 10 s each: slot 0 shows the logo and slots 1 to
			// 3 show introPage1 to introPage3. Three seconds into a slot the fade is clear, and
			// nine seconds in it is about half. Intro music plays on the pages only.
			for (int k = 0; k < 4; ++k)
			{
				s.Run("wait 3");
				Assert.Equal(k == 0 ? "introLogo" : "introPage" + k, s.Find("intro").background);
				Assert.Equal(0.0f, CameraFade.alpha);
				Assert.Equal(k > 0, s.Show().Contains("music=intro"));
				s.Run("wait 6");
				Assert.InRange(CameraFade.alpha, 0.4f, 0.6f);
				s.Run("wait 1");
			}
			// After 41 s the menu is up, still mid-fade, and opening music has replaced the intro
			// music.
			s.Run("wait 1");
			Assert.Equal(Menu, s.UI.currState);
			Assert.InRange(CameraFade.alpha, 0.4f, 0.6f);
			string show = s.Show();
			Assert.Contains("music=opening", show);
			Assert.DoesNotContain("music=intro", show);
		}
	}

	[Fact]
	public void IntroSkipIgnoresTheLogoAndFadingPagesAndWaitsForItsFadeOut()
	{
		using (Session s = new Session())
		{
			// The Escape and the click at second 5 fall on the logo, and the click near second 19
			// falls in the fade at the end of slot 1. Neither skips, so page 2 is showing at about
			// second 21.
			s.Run("wait 5", "key Escape", "click 400 300", "wait 14", "click 400 300", "wait 2");
			Assert.Equal("introPage2", s.Find("intro").background);
			// A click on a steady page does skip: 1.5 s later the intro is still up at alpha 1
			// with no music, and 0.6 s more reaches the menu.
			s.Run("click 400 300", "wait 1.5");
			Assert.Equal(AngryBabaUI.UIState.INTRO, s.UI.currState);
			Assert.Equal(1.0f, CameraFade.alpha);
			Assert.DoesNotContain("music=", s.Show());
			s.Run("wait 0.6");
			Assert.Equal(Menu, s.UI.currState);
			Assert.Contains("music=opening", s.Show());
		}
	}

	[Fact]
	public void MenuButtonsSlideTheMenuOutAndTheirScreensComeBackByCloseOrEscape()
	{
		using (Session s = new Session())
		{
			s.ToMainMenu();
			// Each screen is opened twice, once left by close and once by Escape. At 0.3 s the
			// board slides past x 600 while the state is still MAINMENU, and by 2.5 s the
			// lowercased state name matches the button. One second after going back, the board
			// rests at x 510.
			foreach (string screen in new[] { "store", "quest", "stats" })
			{
				foreach (string back in new[] { "close", "Escape" })
				{
					s.Click(screen);
					s.Run("wait 0.3");
					Assert.Equal(Menu, s.UI.currState);
					Assert.True(s.Find("menuBoard").rect.x > 600);
					s.Run("wait 2.2");
					Assert.Equal(screen, s.UI.currState.ToString().ToLower());
					if (back == "close")
						s.Click("close");
					else
						s.Run("key Escape");
					s.Run("wait 1");
					Assert.Equal(Menu, s.UI.currState);
					Assert.Equal(510, s.Find("menuBoard").rect.x);
				}
			}
		}
	}

	[Fact]
	public void SoundButtonSwitchesMusicAndEffectsAndIsKept()
	{
		using (Session s = new Session("SoundOn=0"))
		{
			s.ToMainMenu();
			// The passes 0, 1 and 2 run off, on, off. The exit dialog's cancel plays one uiClick
			// only while sound is on, and the sound button toggles the setting before the next
			// pass.
			for (int on = 0; on < 3; ++on)
			{
				Assert.Equal(on % 2 == 1 ? "soundOn" : "soundOff", s.Find("sound").background);
				Assert.Equal(on % 2, PlayerPrefs.GetInt("SoundOn"));
				string show = s.Show();
				Assert.Equal(on % 2 == 1, show.Contains("sound=True"));
				Assert.Equal(on % 2 == 1, show.Contains("music=opening"));
				AudioSource.oneShots.Clear();
				s.Run("key Escape");
				s.Click("exitCancel");
				Assert.Equal(on % 2, AudioSource.oneShots.Count(c => c == "uiClick"));
				s.Click("sound");
				s.Run("wait 0.1");
			}
		}
	}

	[Fact]
	public void EscapeAsksToExitBlockingTheMenuUntilCancelledOrQuit()
	{
		using (Session s = new Session())
		{
			s.ToMainMenu();
			s.Run("key Escape");
			Assert.Contains("Do you want to Exit?", s.Texts());
			// While the exit dialog is up the store button does nothing, so the board stays at
			// 510.
			s.Click("store");
			s.Run("wait 1");
			Assert.Equal(510, s.Find("menuBoard").rect.x);
			s.Click("exitCancel");
			s.Run("wait 0.1");
			Assert.DoesNotContain("Do you want to Exit?", s.Texts());
			s.Run("key Escape");
			// Opening the dialog does not quit; only exitOk sets Engine.quit.
			Assert.False(Engine.quit);
			s.Click("exitOk");
			Assert.True(Engine.quit);
		}
	}

	[Fact]
	public void SocialManagerSignsInAtStart()
	{
		using (Session s = new Session())
		{
			s.Run("wait 0.1");
			Assert.True(SocialManager.Instance.m_isSocialConnect);
			Assert.Contains("Authentication successful", s.Output.ToString());
		}
	}

	[Fact]
	public void EveryScreenKeepsItsButtonsOnScreenAndApart()
	{
		// gamePlayCount=1 makes play start a run rather than the tutorial.
		using (Session s = new Session("gamePlayCount=1"))
		{
			s.ToMainMenu();
			Apart();
			s.Run("key Escape");
			Apart();
			s.Click("exitCancel");
			s.Click("store");
			s.Run("wait 2.5");
			// Each page with the popups that open over it (no AP, no purchases).
			s.Click("force");
			Apart();
			// With no AP, force's popup leads on OK to a second popup, and the next OK closes that
			// one.
			s.Click("popupOk");
			Apart();
			s.Click("popupOk");
			s.Click("itemTab");
			s.Click("buy");
			Apart();
			s.Click("popupCancel");
			s.Click("skinTab");
			s.Click("skinZombie");
			Apart();
			s.Click("popupCancel");
			foreach (string screen in new[] { "quest", "stats" })
			{
				s.Run("key Escape", "wait 1");
				s.Click(screen);
				s.Run("wait 2.5");
				Apart();
			}
			s.Run("key Escape", "wait 1");
			s.Click("play");
			s.Run("wait 2");
			Apart();
			s.Click("pause");
			s.Run("wait 1");
			Assert.Equal(AngryBabaUI.UIState.PAUSE, s.UI.currState);
			Apart();
			s.Run("key Escape", "wait 1.5");
			// With one life left the run ends, and twelve seconds later the game-over screen is
			// checked.
			GameManager.Instance.m_lifeNumber = 1;
			s.Run("wait 12");
			Assert.Equal(AngryBabaUI.UIState.GAMEOVER, s.UI.currState);
			Apart();
		}
	}
}
