/*
 * Plays the game end to end through Session: each test builds a fresh scene from chosen int
 * PlayerPrefs, feeds it text commands such as press, move, wait, release, click and key, and
 * checks state read from the managers' static Instance properties and from the GUI records drawn.
 * Until and Touch poll the game in 0.05-second waits. Digits and Hud read numbers back from
 * texture coordinates. ClickBg and Session.Click press a button at the centre of its last drawn
 * rectangle. The tests share these statics and the console, so Session turns off parallel test
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RunTests
{
	// A run started from the main menu's play button after a first game.
	static Session Play(params string[] prefs)
	{
		// Play's gamePlayCount=1 goes after the caller's prefs, and Session stores them in order
		// with SetInt, so it overrides any gamePlayCount a test passes.
		Session s = new Session(prefs.Concat(new[] { "gamePlayCount=1" }).ToArray());
		s.ToMainMenu();
		s.Click("play");
		s.Run("wait 0.02");
		return s;
	}

	static GameManager Game { get { return GameManager.Instance; } }
	static DataManager Data { get { return DataManager.Instance; } }
	static PunchManager.ECollisionState State { get { return PunchManager.Instance.m_collisionState; } }
	static GameObject Meteo { get { return FallingObjectManager.Instance.m_meteoParent; } }

	// Runs until the condition holds (false if it did not within the time).
	static bool Until(Session s, Func<bool> done, float seconds)
	{
		// The condition is checked before every 0.05-second wait and once more at the end. A
		// condition that is already true costs no time, and one made true by the last wait still
		// counts. A 30-second limit allows about 600 waits.
		for (float t = 0; t < seconds && !done(); t += 0.05f)
		{
			s.Run("wait 0.05");
		}
		return done();
	}

	// Screen digits of a GUI number drawn with this texture, left to right.
	static string Digits(string texture)
	{
		// Each digit is the record's uv.x times ten, rounded, taken in drawing order: a record
		// with uv.x 0.7 gives 7.
		return string.Concat(GUI.records.Where(r => r.background == texture).Select(r => Mathf.RoundToInt(r.uv.x * 10)));
	}

	static string Hud(string prefix, int n)
	{
		// Objects prefix1 to prefixN are read from N down to 1, each digit being its material's
		// mainTextureOffset.x times ten. Hud("score", 8) therefore reads score8 first and can be
		// compared with an eight-digit zero-padded number.
		return string.Concat(Enumerable.Range(1, n).Reverse().Select(i =>
			Mathf.RoundToInt(GameObject.Find(prefix + i).renderer.material.mainTextureOffset.x * 10)));
	}

	// Presses on the first target of this kind that `show` lists left of the play column, once it is there.
	static bool Touch(Session s, string name, float seconds)
	{
		for (float t = 0; t < seconds; t += 0.05f)
		{
			// The x group takes 0 to 799 through [0-7]?\d?\d and 800 to 859 through 8[0-5]\d, and
			// a comma must follow. An x of 860 or any four-digit x therefore fails, and the
			// leading space stops a longer name that ends in this one from matching.
			Match m = Regex.Match(s.Show(), " " + name + "=([0-7]?\\d?\\d|8[0-5]\\d),(\\d+)");
			if (m.Success)
			{
				s.Run("press " + m.Groups[1] + " " + m.Groups[2], "release");
				return true;
			}
			s.Run("wait 0.05");
		}
		return false;
	}

	static void ClickBg(Session s, string background)
	{
		// Last with a predicate throws when nothing was drawn with that background, which fails
		// the test; otherwise the newest such record is the one clicked.
		GUI.Record r = GUI.records.Last(x => x.background == background);
		s.Run("click " + (r.rect.x + r.rect.width / 2) + " " + (r.rect.y + r.rect.height / 2));
	}

	[Fact]
	public void PunchInReachFliesAtTheAimAndItsLandingAddsTheFlight()
	{
		using (Session s = Play())
		{
			s.Run("press 300 400", "move 300 240", "wait 4", "release", "wait 0.1");
			Assert.Equal(PunchManager.ECollisionState.eSlow, State);
			s.Run("wait 0.4");
			Assert.Equal(PunchManager.ECollisionState.eFly, State);
			Vector3 v = Meteo.rigidbody.velocity;
			// Direction and speed are checked as ranges. A velocity of (35, 94) gives an atan2 of
			// about 69.6 degrees and a length of about 100.3, inside both ranges.
			Assert.InRange(Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg, 68, 71);
			Assert.InRange(v.magnitude, 98, 101);

			// The time-machine test checks a rule of one angry point per 500 of distance. Passing
			// 510 means this flight has its first point, since 510 / 500 truncates to 1.
			Assert.True(Until(s, () => Game.m_distance > 510, 30));
			Assert.Equal(1, Game.m_curAngryPoint);
			// The distance is truncated and zero-padded to five digits, so 512.7 reads 00512.
			Assert.Equal(((int)Game.m_distance).ToString("00000"), Hud("distance", 5));
			Assert.True(Until(s, () => State == PunchManager.ECollisionState.NORMAL, 30));
			float flight = Game.m_distance;
			Assert.Equal(flight, Game.sumDistance.Value);
			Assert.Equal(flight, Game.highDistance.Value);
			Assert.Equal(1, Game.m_totalAngryPoint);
			s.Run("wait 0.1");
			Assert.Equal(Game.m_totalScore.ToString(), Digits("number"));
			Assert.Equal(Game.m_totalScore.ToString("00000000"), Hud("score", 8));
			s.Run("wait 1");
			Assert.Equal(PunchManager.ECollisionState.eReady, State);
			Assert.True(Meteo.GetComponent<FallingObject>().m_isLive);
		}
	}

	[Fact]
	public void MissesCostLivesAndTheLastEndsInTheGameOverMenu()
	{
		using (Session s = Play())
		{
			// Five seconds with no press lets the first meteor fall unhit. Lives drop from the 7 a
			// run starts with to 6, and one strike is counted.
			s.Run("wait 5");
			Assert.Equal(6, Game.m_lifeNumber);
			Assert.Equal(1, Game.m_strikeCount);
			Assert.Equal(BabaManager.AniState.Damage, BabaManager.Instance.m_aniState);
			// With one life left, the next miss ends the run. The sum distance and rubies are set
			// so the game-over screen shows known values.
			Game.m_lifeNumber = 1;
			Game.sumDistance.Value = 1234;
			Game.getRuby.Value = 56;
			Assert.True(Until(s, () => Game.m_gameState == GameManager.EGameState.End, 7));
			Assert.Equal(0, Game.m_lifeNumber);
			s.Run("wait 2");
			Assert.Equal(AngryBabaUI.UIState.GAMEOVER, s.UI.currState);
			Assert.Equal(Game.m_totalScore + "|1234|56", string.Join("|", GUI.records.Where(r => r.style == "scoreLabel").Select(r => r.text)));
			s.Click("retry");
			Assert.Equal(GameManager.EGameState.Start, Game.m_gameState);
			Assert.Equal(7, Game.m_lifeNumber);
			Assert.Equal(0, Game.m_totalDistance);
			Game.m_lifeNumber = 1;
			// A pause that lands on the last miss still leads to the game-over menu.
			s.Run("wait 1");
			// The pause comes once the meteor is below height 2, just before the miss. The run
			// still ends while the pause menu is up, and after resuming and pressing Escape the
			// game-over menu is what shows.
			Assert.True(Until(s, () => Meteo.transform.position.y < 2, 8));
			s.Click("pause");
			s.Run("wait 1");
			Assert.Equal(GameManager.EGameState.End, Game.m_gameState);
			ClickBg(s, "resumeNormal");
			s.Run("wait 3", "key Escape", "wait 1");
			Assert.Equal(AngryBabaUI.UIState.GAMEOVER, s.UI.currState);
			s.Click("goMain");
			s.Run("wait 2");
			Assert.Equal(AngryBabaUI.UIState.MAINMENU, s.UI.currState);
			Assert.Equal(GameManager.EGameState.None, Game.m_gameState);
			Assert.False(Meteo.renderer.enabled);
		}
	}

	[Fact]
	public void TouchesInFlightCatchGemsAndItems()
	{
		using (Session s = Play())
		{
			AngryPointBoxManager boxes = AngryPointBoxManager.Instance;
			// Only the prefab at index 1 is left in the bonus ruby list before ResetPigmentAP
			// runs, so the run has a single kind.
			boxes.m_bonusRubyPrefebs = new[] { boxes.m_bonusRubyPrefebs[1] };
			boxes.ResetPigmentAP();
			s.Run("press 300 400", "move 300 423", "wait 4", "release", "wait 0.5");
			Assert.True(Touch(s, "gem", 2));
			Assert.Equal(1, Game.m_totalAngryPoint);
			Assert.Equal(1, Data.AngryPoint);
			Assert.Equal(1, Data.PelicanCount + Data.TurtleCount + Data.RayCount);
			Assert.Equal(1, Data.RayHitCount);
			Assert.True(Touch(s, "ItemTimeMachine", 10));
			Assert.Equal(1, Data.TimeMachine);
			Assert.Equal(2, Data.RayHitCount);
			Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(Item)));
		}
	}

	[Fact]
	public void VillainCatchPaysByTheThreeNineRuleAfterItsFlightAndSantaMore()
	{
		using (Session s = new Session("moreRubySkillLevel=10", "curCharMode=5"))
		{
			s.Run("wait 0.1");
			AngryPointNormal[] v = UnityEngine.Object.FindObjectsOfType(typeof(AngryPointNormal)).Cast<AngryPointNormal>().ToArray();
			v[0].Catch();
			// Catch points arrive late: there are none 0.25 seconds after the catch and all of
			// them 0.1 seconds later. By then the caught villain compares equal to null.
			s.Run("wait 0.25");
			Assert.Equal(0, Game.m_totalAngryPoint);
			s.Run("wait 0.1");
			Assert.Equal(12, Game.m_totalAngryPoint);
			Assert.True(v[0] == null);
			// The totals 12, 16 and 19 mean the three catches paid 12 at skill level 10 in mode 5,
			// then 4 at level 0 in mode 5, then 3 at level 0 in normal mode.
			Data.moreRubySkillLevel.Value = 0;
			v[1].Catch();
			s.Run("wait 0.4");
			Assert.Equal(16, Game.m_totalAngryPoint);
			Data.curCharMode.Value = DataManager.ECharMode.normal;
			v[2].Catch();
			s.Run("wait 0.4");
			Assert.Equal(19, Game.m_totalAngryPoint);
			Assert.Equal(19, Data.AngryPoint);
		}
	}

	static void Land(Session s)
	{
		Assert.True(Until(s, () => State == PunchManager.ECollisionState.NORMAL, 40));
	}

	[Fact]
	public void BackCameraCatchFillsTheGaugeAndAFullGaugeMakesTheNextFlightAngry()
	{
		using (Session s = Play())
		{
			// At gauge 4, one catch brings the gauge to 5, and the landing after that turns on
			// angry mode and empties it.
			Game.m_curAngryGuage = 4;
			s.Run("press 300 400", "wait 4", "release");
			Assert.True(Until(s, () => FallingObjectManager.Instance.m_backCamera.transform.position.y >= 245, 10));
			Assert.True(Touch(s, "villain", 3));
			Assert.True(AngryPointBoxManager.Instance.m_isCatch);
			s.Run("wait 0.3");
			Assert.Equal(5, Game.m_curAngryGuage);
			// The catch's 3 points are counted in the run total but not in m_curAngryPoint.
			Assert.Equal(3, Game.m_totalAngryPoint - Game.m_curAngryPoint);
			Land(s);
			Assert.True(Game.m_isAngryBABA);
			Assert.Equal(0, Game.m_curAngryGuage);
			s.Run("wait 0.1");
			Assert.NotNull(s.Find("fullEffect"));
			s.Run("wait 1");
			// The green value 180/255 is about 0.706, and it is compared to 3 decimal places.
			Assert.Equal(180f / 255, BabaManager.Instance.m_baba.transform.Find("headusOBJexport").renderer.material.color.g, 3);
			Assert.Equal(200, Game.m_punchForce);
			s.Run("press 300 400", "move 300 560", "wait 4", "release", "wait 0.5");
			// With punch force 200 the launch speed falls between 195 and 201. That is about
			// double the 98 to 101 of the first test, whose punch used the normal force of 100.
			Assert.InRange(Meteo.rigidbody.velocity.magnitude, 195, 201);
			Land(s);
			Assert.False(Game.m_isAngryBABA);
			s.Run("wait 1");
			Assert.Equal(100, Game.m_punchForce);
		}
	}

	[Fact]
	public void PauseMenuResumesRestartsMutesAndExits()
	{
		using (Session s = Play())
		{
			s.Run("wait 1");
			s.Click("pause");
			s.Run("wait 1");
			Assert.Equal(GameManager.EGameState.Paues, Game.m_gameState);
			// The stored height shows two things: the meteor stays put for a second while paused,
			// and it falls more than 7 units in the second after resume.
			float y = Meteo.transform.position.y;
			ClickBg(s, "soundOn");
			Assert.False(SoundManager.Instance.bSoundOn);
			s.Run("wait 1");
			Assert.Equal(y, Meteo.transform.position.y);
			ClickBg(s, "resumeNormal");
			Assert.Equal(GameManager.EGameState.Start, Game.m_gameState);
			s.Run("wait 1");
			Assert.Equal(AngryBabaUI.UIState.PLAY, s.UI.currState);
			Assert.True(Meteo.transform.position.y < y - 7);

			s.Run("key Escape", "wait 1");
			Assert.Equal(GameManager.EGameState.Paues, Game.m_gameState);
			s.Run("key Escape");
			Assert.Equal(1, Time.timeScale);
			// Lives are set to 3 first so that the restart's return to 7 is visible.
			Game.m_lifeNumber = 3;
			s.Run("wait 1", "key Escape", "wait 1");
			ClickBg(s, "restartNormal");
			s.Run("wait 0.02");
			Assert.Equal(7, Game.m_lifeNumber);
			Assert.Equal(40, Meteo.transform.position.y, 0);
			s.Run("press 300 400", "wait 4", "release", "wait 0.6");
			Match gem = Regex.Match(s.Show(), " gem=(\\d+),(\\d+)");
			Assert.True(gem.Success);
			s.Run("key Escape", "wait 1");
			ClickBg(s, "goMainNormal");
			s.Run("wait 2");
			Assert.Equal(AngryBabaUI.UIState.MAINMENU, s.UI.currState);
			Assert.Equal(GameManager.EGameState.None, Game.m_gameState);
			Assert.Equal(1, Time.timeScale);
			// On the main menu the gem is gone, and a click where it was earns no angry point.
			Assert.DoesNotContain(" gem=", s.Show());
			s.Run("click " + gem.Groups[1] + " " + gem.Groups[2]);
			Assert.Equal(0, Data.AngryPoint);
		}
		// On a screen wider than the layout the panel slides as far and as fast.
		using (Session s = new Session("gamePlayCount=1"))
		{
			Screen.SetResolution(1920, 1280, false);
			s.ToMainMenu();
			s.Click("play");
			s.Run("wait 2", "key Escape", "wait 1");
			Assert.Equal(GameManager.EGameState.Paues, Game.m_gameState);
			s.Run("key Escape", "wait 1");
			Assert.Equal(AngryBabaUI.UIState.PLAY, s.UI.currState);
		}
	}

	[Fact]
	public void TimeMachineUndoesTheFlightAndMammothPushesOncePerFlight()
	{
		using (Session s = Play("TimeMachine=1", "MammothPowerUp=2"))
		{
			s.Run("press 300 400", "wait 4", "release", "wait 0.5");
			Assert.True(Touch(s, "gem", 2));
			Assert.True(Until(s, () => Game.m_distance > 510, 20));
			Vector3 v = Meteo.rigidbody.velocity;
			ClickBg(s, "mammoth_O");
			// The mammoth push adds about 50 to the horizontal speed and uses up one of the two
			// power-ups.
			Assert.InRange(Meteo.rigidbody.velocity.x - v.x, 49, 51);
			Assert.Equal(1, Data.MammothPowerUp);
			s.Run("wait 0.5");
			v = Meteo.rigidbody.velocity;
			ClickBg(s, "mammoth_X");
			Assert.Equal(1, Data.MammothPowerUp);
			Assert.Equal(v.x, Meteo.rigidbody.velocity.x, 2);
			Assert.Equal(1, Data.AngryPoint);
			// The time machine uses its one charge and makes the next turn ready within 0.05
			// seconds. It also stops the distance HUD animation and takes back every angry point
			// of the flight, the gem's included.
			ClickBg(s, "timeMachine_O");
			Assert.Equal(0, Data.TimeMachine);
			s.Run("wait 0.05");
			Assert.Equal(PunchManager.ECollisionState.eReady, State);
			Assert.False(GameObject.Find("DistanceHud").animation.isPlaying);
			Assert.Equal(0, Game.m_curAngryPoint);
			Assert.Equal(0, Data.AngryPoint);
			Assert.Equal(0, Game.m_totalAngryPoint);
			s.Run("press 300 400", "wait 4", "release");
			Land(s);
			// The following flight is then the only one counted. Its distance alone is the sum,
			// and its points are one per 500 of it, so 1234 gives 2.
			Assert.Equal(Game.m_distance, Game.sumDistance.Value);
			Assert.Equal((int)(Game.m_distance / 500), Game.m_totalAngryPoint);
		}
	}

	[Fact]
	public void FastForwardDoublesTheFlightAndFallsBackWhenTheNextTurnIsReady()
	{
		using (Session s = Play())
		{
			s.Run("wait 1");
			s.Click("fastForward");
			Assert.Equal(1, Time.timeScale);
			s.Run("press 300 400", "move 300 560", "wait 3", "release", "wait 0.5");
			s.Click("fastForward");
			s.Run("wait 0.05");
			Assert.Equal(2, Time.timeScale);
			Assert.Equal("x2Active", s.Find("fastForward").background);
			s.Click("fastForward");
			Assert.Equal(1, Time.timeScale);
			// Turned on again, fast-forward stays on through the landing. It drops back to 1, with
			// the x2Normal image, 0.6 seconds later when the next turn is ready.
			s.Click("fastForward");
			Land(s);
			Assert.Equal(2, Time.timeScale);
			s.Run("wait 0.6");
			Assert.Equal(PunchManager.ECollisionState.eReady, State);
			Assert.Equal(1, Time.timeScale);
			Assert.False(Game.m_isFastForward);
			Assert.Equal("x2Normal", s.Find("fastForward").background);
		}
	}

	[Fact]
	public void RecordsBeatenInARunPopUpAndLastToTheNextStartOnTheStatsScreen()
	{
		using (Session s = Play("HighScore=100", "HighDistance=100", "HighAngryPoint=9", "TimeMachine=3"))
		{
			// One life means the first miss ends the run. The stored records of 100, 100 and 9 let
			// one flight beat the score and distance records but not angry points.
			Game.m_lifeNumber = 1;
			s.Run("press 300 400", "wait 4", "release");
			var texts = new HashSet<string>();
			// Each poll adds the questText strings drawn at that moment, so a pop-up shown at any
			// time before the end is caught.
			Func<bool> end = () =>
			{
				texts.UnionWith(GUI.records.Where(r => r.style == "questText").Select(r => r.text));
				return Game.m_gameState == GameManager.EGameState.End;
			};
			Assert.True(Until(s, end, 60));
			Assert.Equal(new HashSet<string> { "New record High Score!!", "New record Longest Distance!!" }, texts);
			int score = Game.m_totalScore, flight = (int)Game.highDistance.Value;
			Assert.Equal(score, Data.HighScore);
			Assert.Equal(flight, Data.HighDistance);
			Assert.Equal(9, Data.HighAngryPoint);
			Assert.Equal(2, Data.GameCount);

			s.Run("wait 4");
			s.Click("retry");
			texts.Clear();
			Game.m_lifeNumber = 1;
			// Ten rubies beat the angry point record of 9. With no flight in this run, the score
			// and distance records stay as they were.
			Game.getRuby.Value = 10;
			Assert.True(Until(s, end, 8));
			Assert.Equal(new HashSet<string> { "New record Most AP!!" }, texts);
			Assert.Equal(score, Data.HighScore);
			Assert.Equal(flight, Data.HighDistance);

			// Rebuilding the scene and assigning FilePath to itself reloads the prefs from the
			// file, so the stats screen shows only what was saved.
			Scene.Build();
			PlayerPrefs.FilePath = PlayerPrefs.FilePath;
			s.ToMainMenu();
			s.Click("stats");
			s.Run("wait 2");
			// The first four stats texts are compared in drawing order. The final 3 matches the
			// TimeMachine=3 set at the start, as does the item slot on the next play.
			Assert.Equal(score + "|" + flight + "|10|3", string.Join("|", GUI.records.Where(r => r.style == "statsText").Take(4).Select(r => r.text)));
			s.Click("close");
			s.Run("wait 1");
			s.Click("play");
			s.Run("wait 2");
			Assert.Equal("3", GUI.records.First(r => r.style == "itemSlot").text);
		}
	}

	[Fact]
	public void VillainsFallingOnThePlaneBounceAndRestOnIt()
	{
		using (Session s = new Session())
		{
			GameObject v = GameObject.Find("groundVillain");
			Assert.True(Until(s, () => v.rigidbody.velocity.y > 0, 3));
			Assert.InRange(v.rigidbody.velocity.y, 8, 9);
			float low = 99;
			// The condition records the lowest height seen and turns true only if the villain goes
			// below 0. Until therefore normally runs its full 8 seconds, and its result is not
			// used.
			Until(s, () => (low = Mathf.Min(low, v.transform.position.y)) < 0, 8);
			Assert.InRange(low, 1, 1.3f);
			Assert.InRange(v.transform.position.y, 1.28f, 1.4f);
		}
	}

	[Fact]
	public void OnlyAPunchWhileTheMeteorIsInReachHits()
	{
		using (Session s = Play())
		{
			BabaManager baba = BabaManager.Instance;
			s.Run("press 300 400", "wait 0.3", "release");
			Assert.Equal(BabaManager.AniState.Idle, baba.m_aniState);
			s.Run("press 300 400", "wait 2", "release", "wait 0.1");
			Assert.Equal(BabaManager.AniState.Go, baba.m_aniState);
			Assert.True(Until(s, () => Game.m_lifeNumber == 6, 4));
			Assert.True(Until(s, () => State == PunchManager.ECollisionState.eReady, 2));
			// Held for 4.6 seconds, the press hits: the state becomes eSlow and no life is lost.
			s.Run("press 300 400", "wait 4.6", "release", "wait 0.1");
			Assert.Equal(PunchManager.ECollisionState.eSlow, State);
			Assert.Equal(6, Game.m_lifeNumber);
		}
	}
}
