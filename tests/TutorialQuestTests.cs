/*
 * Plays the tutorial and the quest system with scripted touches, following TutorialManager's state
 * and reading the questText, nearQuest and quest-list labels from GUI.records. Until polls the
 * game in quarter-second waits until a condition holds. Step uses Until to wait for a tutorial
 * state and then checks its prompt, and Tutorial opens the tutorial from the menu and waits for
 * the first lesson. CatchGem and Press turn positions found in Show output or drawn records into
 * touch commands. Some tests jump to a later lesson by writing m_tutorialState directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using TS = TutorialManager.ETutorialState;

public class TutorialQuestTests
{
	const string Hold = "Press and hold.", Release = "Release!", Again = "Try again!", Gems = "Tap or Swipe\nthe AP gems quickly!";

	static void Until(Session s, Func<bool> done)
	{
		// Gives up after 200 polls, which is 50 s of game time, and then fails on the final check.
		for (int i = 0; i < 200 && !done(); i++)
		{
			s.Run("wait 0.25");
		}
		Assert.True(done());
	}

	// Waits for a tutorial step and checks the text it shows.
	static void Step(Session s, TS state, string text)
	{
		Until(s, () => TutorialManager.Instance.m_tutorialState == state);
		Assert.Equal(text, s.Find("questText").text);
	}

	static void Tutorial(Session s, string button)
	{
		s.ToMainMenu();
		s.Click(button);
		s.Run("wait 2.5");
		Assert.Equal(AngryBabaUI.UIState.TUTORIAL, s.UI.currState);
		Step(s, TS.TouchStay1, Hold);
	}

	// Taps the middle one of the gems that `show` lists.
	static void CatchGem(Session s)
	{
		// Show lists each gem as gem=x,y, and the match at index Count / 2 is taken, so with 5
		// gems the third is tapped. A press and release at its coordinates catches it.
		MatchCollection gems = Regex.Matches(s.Show(), @"gem=(\d+),(\d+)");
		Match gem = gems[gems.Count / 2];
		s.Run("press " + gem.Groups[1] + " " + gem.Groups[2], "release");
	}

	static void Press(Session s, string background)
	{
		// Clicks the centre of the last record with that background, truncated to whole units: a
		// rect at x 100 with width 51 is clicked at x 125.
		Rect r = GUI.records.Last(x => x.background == background).rect;
		s.Run(string.Format("click {0} {1}", (int)(r.x + r.width / 2), (int)(r.y + r.height / 2)));
	}

	[Fact]
	public void FirstGamePlayTeachesThreeLessonsThenStartsARun()
	{
		using (Session s = new Session())
		{
			// With no prefs, play on a first visit opens the tutorial rather than a run.
			Tutorial(s, "play");
			// Holding for 3.3 s brings up the Release prompt, and letting go then passes lesson
			// one. That flight goes past 1000 distance with no meteor listed.
			s.Run("press 300 300", "wait 3.3");
			Step(s, TS.NotTouch1, Release);
			s.Run("release", "wait 0.1");
			Step(s, TS.Success1, "Good!");
			Step(s, TS.TouchStay2, Hold);
			Assert.True(GameManager.Instance.m_distance > 1000);
			Assert.DoesNotContain("meteor=", s.Show());
			s.Run("press 300 300", "wait 1");
			Step(s, TS.MoveTouch2, "Drag up and down,\nAdjust the angle.");
			// Lesson two needs a drag while holding before the release prompt appears.
			s.Run("move 300 500", "wait 2.8");
			Step(s, TS.NotTouch2, Release);
			s.Run("release", "wait 0.1");
			Step(s, TS.Success2, "Nice!");
			Step(s, TS.TouchStay3, Hold);
			s.Run("press 300 300", "wait 3.3");
			Step(s, TS.NotTouch3, Release);
			s.Run("release", "wait 0.6");
			Step(s, TS.ApTouch3, Gems);
			CatchGem(s);
			Step(s, TS.Success3, "Excellent!");
			Step(s, TS.Complete, "Congratulation!\nTutorial is complete.");
			// After the last lesson, a first-time player is moved into a real run.
			Until(s, () => s.UI.currState == AngryBabaUI.UIState.PLAY);
			Assert.Equal(GameManager.EGameState.Start, GameManager.Instance.m_gameState);
		}
	}

	[Fact]
	public void EachLessonRepeatsAfterAMissAndLessonThreeWithoutACatch()
	{
		using (Session s = new Session("gamePlayCount=1"))
		{
			Tutorial(s, "tutorial");
			// Letting go after 1 s, before the prompt appears, fails the lesson, which then
			// restarts at its hold step.
			s.Run("press 300 300", "wait 1", "release");
			Step(s, TS.Fail1, Again);
			Step(s, TS.TouchStay1, Hold);

			TutorialManager.Instance.m_tutorialState = TS.TouchStay2;
			s.Run("press 300 300", "wait 1", "move 300 500", "wait 0.1", "release");
			Step(s, TS.Fail2, Again);
			Step(s, TS.TouchStay2, Hold);

			TutorialManager.Instance.m_tutorialState = TS.TouchStay3;
			s.Run("press 300 300", "wait 1", "release");
			Step(s, TS.Fail3, Again);
			Step(s, TS.TouchStay3, Hold);
			// Lesson three fails even after a correct release if no gem is tapped. The test then
			// checks that the player has seven lives.
			s.Run("press 300 300", "wait 3.3", "release");
			Step(s, TS.ApTouch3, Gems);
			Step(s, TS.Fail3, Again);
			Step(s, TS.TouchStay3, Hold);
			Assert.Equal(7, GameManager.Instance.m_lifeNumber);
		}
	}

	[Fact]
	public void APunchAsTheMeteorComesInReachCountsAndAReturningPlayerEndsAtTheMainMenu()
	{
		using (Session s = new Session("gamePlayCount=1"))
		{
			Tutorial(s, "tutorial");
			TutorialManager.Instance.m_tutorialState = TS.TouchStay3;
			// Released just before "Release!" shows: the go clip is still on when the meteor comes in reach.
			s.Run("press 300 300", "move 300 500", "wait 2.85", "release", "wait 0.6");
			Step(s, TS.ApTouch3, Gems);
			CatchGem(s);
			Step(s, TS.Complete, "Congratulation!\nTutorial is complete.");
			// A returning player who chose the tutorial button ends at the main menu with no game
			// running.
			Until(s, () => s.UI.currState == AngryBabaUI.UIState.MAINMENU);
			Assert.Equal(GameManager.EGameState.None, GameManager.Instance.m_gameState);
			s.Run("wait 1");
			Assert.NotNull(s.Find("play"));
		}
	}

	[Fact]
	public void PauseInTheTutorialCannotRestartAndResumesOrExitsIt()
	{
		using (Session s = new Session("gamePlayCount=1"))
		{
			Tutorial(s, "tutorial");
			s.Click("pause");
			s.Run("wait 1");
			// restartActive is clicked at its drawn position but does nothing in the tutorial, so
			// the game stays paused.
			Press(s, "restartActive");
			s.Run("wait 1");
			Assert.Equal(AngryBabaUI.UIState.PAUSE, s.UI.currState);
			Assert.Equal(GameManager.EGameState.Paues, GameManager.Instance.m_gameState);
			Press(s, "resumeNormal");
			s.Run("wait 1");
			Assert.Equal(AngryBabaUI.UIState.TUTORIAL, s.UI.currState);
			Assert.Equal(GameManager.EGameState.Tutorial, GameManager.Instance.m_gameState);
			Step(s, TS.TouchStay1, Hold);

			// A tutorial motion exists while a lesson runs, and leaving for the main menu clears
			// it.
			Assert.True(TutorialManager.Instance.m_curMotion != null);
			s.Click("pause");
			s.Run("wait 1");
			Press(s, "goMainNormal");
			s.Run("wait 2");
			Assert.Equal(AngryBabaUI.UIState.MAINMENU, s.UI.currState);
			Assert.True(TutorialManager.Instance.m_curMotion == null);
		}
	}

	[Fact]
	public void AFlightPastAQuestTargetShowsItInTheQuestWindowAndPaysIt()
	{
		using (Session s = new Session("gamePlayCount=1"))
		{
			s.ToMainMenu();
			s.Click("play");
			// A 4 s hold launches BABA, and a second into the flight the nearest quest shown is
			// the 500 m one.
			s.Run("wait 0.02", "press 300 400", "wait 4", "release", "wait 1");
			Assert.Equal("Fly 500m in one flight.", s.Find("nearQuest").text);
			Until(s, () => PunchManager.Instance.m_collisionState != PunchManager.ECollisionState.eFly);
			s.Run("wait 1.5");
			// Once the flight ends, the finished quest shows in questText and Quest0 is saved as
			// 1.
			Assert.Equal("Fly 500m in one flight.", s.Find("questText").text);
			Assert.Equal(1, PlayerPrefs.GetInt("Quest0"));
			// 1330 m: quests 0, 1 and 11 (10 + 10 + 20 AP) and two rage points.
			Assert.Equal(42, DataManager.Instance.AngryPoint);
			Assert.Equal("Get 10 AP in one game.", s.Find("nearQuest").text);
			// The end checks the quests again: the done ones do not pay twice.
			GameManager.Instance.m_lifeNumber = 1;
			Until(s, () => GameManager.Instance.m_gameState == GameManager.EGameState.End);
			Assert.Equal(42, DataManager.Instance.AngryPoint);
		}
	}

	[Fact]
	public void QuestScreenListsAllQuestsMarksTheDoneOnesAndScrolls()
	{
		using (Session s = new Session("gamePlayCount=1", "Quest0=1", "Quest5=1", "achieveCount=2"))
		{
			s.ToMainMenu();
			s.Click("quest");
			s.Run("wait 3");
			// With Quest0 and Quest5 done and achieveCount=2, the counter reads 2 / 55.
			Assert.Equal("2 / 55", s.Find("questTodo").text);
			Assert.Equal(new[] { "Quest_O", "Quest_X" }, GUI.records.Where(r => r.style == "questIcon").Select(r => r.background).Distinct());
			float x = s.Find("questDone").rect.x;
			s.Run("swipe 500 400 -300 0");
			// A swipe moves the list by a fifth of its length, so −300 shifts it by 60.
			Assert.Equal(x - 60, s.Find("questDone").rect.x);

			// A page is 810 units; the list reads as 55 quests, two of them done.
			HashSet<string> texts = new HashSet<string>();
			HashSet<string> done = new HashSet<string>();
			for (int page = 0; page < 8; page++)
			{
				texts.UnionWith(GUI.records.Where(r => r.style == "questTodo" && !r.text.Contains(" / ")).Select(r => r.text));
				done.UnionWith(GUI.records.Where(r => r.style == "questDone").Select(r => r.text));
				// By that ratio, a −4050 swipe moves one page. texts skips the " / " counter and
				// gathers the 53 open quests, while done gathers the finished ones.
				s.Run("swipe 500 400 -4050 0");
			}
			Assert.Equal(53, texts.Count);
			Assert.Equal(new[] { "Fly 500m in one flight.", "Catch 20 gems from the first row." }, done);
		}
	}
}
