/*
 * Opens the store as a returning player and checks how skill, item, skin and AP purchases move the
 * wallet, the saved PlayerPrefs and the drawn labels, tabs and popups. Store builds the session
 * and Tap clicks and then runs one more frame. Text and Costs read labels back from GUI.records by
 * style. Whether the store can pay is switched through setCanMakePurchasesForTest and
 * AndroidManager.SetBillingForTest; with neither set, paying ends in the connection popup.
 * Purchase results are pushed in by sending swPurchaseWindow to the storeMenu object.
 */
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

public class StoreTests
{
	/// <summary>
	/// This native hook takes 1 or 0 for whether purchases can be made. The test that sets 1 puts
	/// it back to 0 in a finally block, so later tests see a store that cannot pay.
	/// </summary>
	[DllImport("__Internal")]
	static extern void setCanMakePurchasesForTest(int can);

	static DataManager Data { get { return DataManager.Instance; } }

	// A returning player's store, opened from the main menu.
	static Session Store(params string[] prefs)
	{
		// Adds gamePlayCount=1 to the caller's prefs, then waits 3 s for the store to finish
		// opening before checking the state.
		Session s = new Session(prefs.Append("gamePlayCount=1").ToArray());
		s.ToMainMenu();
		Tap(s, "store");
		s.Run("wait 3");
		Assert.Equal(AngryBabaUI.UIState.STORE, s.UI.currState);
		return s;
	}

	// Click, then one more frame so the records show the result.
	static void Tap(Session s, string style)
	{
		s.Click(style);
		s.Run("wait 0.02");
	}

	static string Text(Session s, string style)
	{
		GUI.Record r = s.Find(style);
		return r == null ? null : r.text;
	}

	static string[] Costs(Session s)
	{
		// Returns one text per skillCost label, in draw order.
		return GUI.records.FindAll(r => r.style == "skillCost").ConvertAll(r => r.text).ToArray();
	}

	[Fact]
	public void SkillLevelUpsChargeTheWalletUpToTheMaxLevel()
	{
		using (Session s = Store("haveRuby=3200", "BouncyLevel=9"))
		{
			// The three costs sum to 50 + 3000 + 80 = 3130, so three presses take the 3200 wallet
			// down to 70. That 70 shows in the wallet, the saved haveRuby pref and the myMoney
			// label, and Bouncy reaches its max level of 10.
			Assert.Equal(new[] { "50", "3000", "80" }, Costs(s));
			Tap(s, "force");
			Tap(s, "apGet");
			Tap(s, "bouncy");
			Assert.Equal(1, Data.ForceLevel);
			Assert.Equal(1, Data.moreRubySkillLevel.Value);
			Assert.Equal(10, Data.BouncyLevel);
			Assert.Equal(70, Data.haveRuby.Value);
			Assert.Equal(70, PlayerPrefs.GetInt("haveRuby"));
			Assert.Equal("70", Text(s, "myMoney"));
			Assert.Equal(new[] { "100", "0", "150" }, Costs(s));
			Assert.Equal("skill_b3", s.Find("bouncy").background);
			Assert.Equal(566f, GUI.records.FindAll(r => r.style == "gaugeFill")[1].rect.width, 1);
			// Maxed: a press neither charges nor opens the popup.
			Tap(s, "bouncy");
			Assert.Equal(10, Data.BouncyLevel);
			Assert.Equal(70, Data.AngryPoint);
			Assert.Null(s.Find("popup"));
		}
	}

	[Fact]
	public void NotEnoughApPopupCancelsOrLeadsToBuyingAp()
	{
		using (Session s = Store("haveRuby=10"))
		{
			// With 10 AP, force opens the not-enough popup and leaves the level and the wallet
			// unchanged.
			Tap(s, "force");
			Assert.StartsWith("Not enough AP!", Text(s, "popupText"));
			Assert.Equal(0, Data.ForceLevel);
			Assert.Equal(10, Data.AngryPoint);
			Tap(s, "popupCancel");
			Assert.Null(s.Find("popup"));

			// The iOS store cannot pay: buy leads to the connection popup, whose button closes it.
			Tap(s, "apGet");
			// OK on the not-enough popup tries to buy AP. The store cannot pay, so the connection
			// popup replaces it rather than stacking, and the skill tab stays selected.
			Tap(s, "popupOk");
			Assert.StartsWith("No Internet Connection!", Text(s, "popupText"));
			Assert.Single(GUI.records.FindAll(r => r.style == "popupText"));
			Tap(s, "popupOk");
			Assert.Null(s.Find("popup"));
			Assert.Equal("Store_skill2", s.Find("skillTab").background);

			// Once paying is possible, the same OK switches to the AP tab and its ap499 entry
			// instead.
			setCanMakePurchasesForTest(1);
			try
			{
				Tap(s, "bouncy");
				Tap(s, "popupOk");
			}
			finally
			{
				setCanMakePurchasesForTest(0);
			}
			Assert.Null(s.Find("popup"));
			Assert.Equal("Store_ap2", s.Find("apTab").background);
			Assert.NotNull(s.Find("ap499"));
		}
	}

	[Fact]
	public void ItemsCostTheirPriceAndStopAt99()
	{
		using (Session s = Store("haveRuby=1000", "TimeMachine=98"))
		{
			Tap(s, "itemTab");
			Assert.Equal("98", GUI.records.Find(r => r.style == "itemCount").text);
			// The two raw clicks and the buy together raise TimeMachine from 98 to its cap of 99
			// and MammothPowerUp to 1, for 1000 − 750 = 250 AP.
			s.Run("click 260 511", "click 260 511", "wait 0.02");
			Tap(s, "buy");
			Assert.Equal(99, Data.TimeMachine);
			Assert.Equal(1, Data.MammothPowerUp);
			Assert.Equal(750, Data.AngryPoint);
			Assert.Equal("1", Text(s, "itemCount"));
			Assert.Null(s.Find("popup"));

			// At 149 AP the buy is refused: the count and the wallet stay the same and a popup
			// opens.
			Data.AngryPoint = 149;
			Tap(s, "buy");
			Assert.Equal(1, Data.MammothPowerUp);
			Assert.Equal(149, Data.AngryPoint);
			Assert.NotNull(s.Find("popup"));
		}
	}

	[Fact]
	public void LockedSkinIsUnlockedWithApThenSelectedAndSpawned()
	{
		using (Session s = Store("haveRuby=1500"))
		{
			Tap(s, "skinTab");
			Assert.NotNull(GameObject.Find("babaRig(Clone)"));
			Assert.Equal("unlock", s.Find("skinZombie").background);
			// The first tap unlocks a locked skin. Zombie costs 1500 − 500 = 1000 AP and sets flag
			// index 1 in the comma-separated SkinUnlock, without changing CharMode.
			Tap(s, "skinZombie");
			Assert.Equal("1,1,0,0,0", PlayerPrefs.GetString("SkinUnlock"));
			Assert.Equal(500, Data.haveRuby.Value);
			Assert.Equal(0, Data.CharMode);
			Assert.Equal("select", s.Find("skinZombie").background);

			// The second tap selects the skin: curCharMode is saved as 1 and zombieRig(Clone)
			// replaces babaRig(Clone).
			Tap(s, "skinZombie");
			Assert.Equal(DataManager.ECharMode.zombie, Data.curCharMode.Value);
			Assert.Equal(1, PlayerPrefs.GetInt("curCharMode"));
			Assert.Equal("Zombie BABA", Data.CurCharacterName());
			Assert.Null(GameObject.Find("babaRig(Clone)"));
			Assert.Equal("zombieRig(Clone)", BabaManager.Instance.m_baba.name);
			Assert.Equal("selected", s.Find("skinZombie").background);
			Assert.Equal(500, Data.AngryPoint);

			// Too little AP for golem; the robot card is reached by scrolling.
			Tap(s, "skinGolem");
			Assert.NotNull(s.Find("popup"));
			Assert.Equal("1,1,0,0,0", PlayerPrefs.GetString("SkinUnlock"));
			Tap(s, "popupCancel");
			Data.AngryPoint = 5000;
			// Eight swipes of −400 bring the robot card whole into view at width 195. Two taps
			// then unlock it (flag index 4) for all 5000 AP and select it as CharMode 4.
			for (int i = 0; i < 8; ++i)
			{
				s.Run("swipe 500 300 -400 0");
			}
			Assert.Equal(195f, s.Find("skinRobot").rect.width, 1);
			Tap(s, "skinRobot");
			Tap(s, "skinRobot");
			Assert.Equal("1,1,0,0,1", PlayerPrefs.GetString("SkinUnlock"));
			Assert.Equal(0, Data.AngryPoint);
			Assert.Equal(4, Data.CharMode);
			Assert.Equal("robotRig(Clone)", BabaManager.Instance.m_baba.name);
		}
	}

	[Fact]
	public void ApPageNeedsBillingAndPurchaseOverlayBlocksTheStore()
	{
		using (Session s = Store())
		{
			// Without billing, the AP tab opens the connection popup and stays unselected as
			// Store_ap1.
			Tap(s, "apTab");
			Assert.StartsWith("No Internet Connection!", Text(s, "popupText"));
			Assert.Equal("Store_ap1", s.Find("apTab").background);
			Tap(s, "popupOk");

			AndroidManager.Instance.SetBillingForTest(true);
			Tap(s, "apTab");
			Assert.Equal("Store_ap2", s.Find("apTab").background);
			GameObject store = GameObject.Find("storeMenu");
			// Message "1" shows Wait... with no OK button, and tab and close clicks are ignored
			// while it is up. Message "2" turns it into the completion popup, which also blocks
			// tab changes until OK is pressed.
			store.SendMessage("swPurchaseWindow", "1");
			s.Run("wait 0.02");
			Assert.Equal("Wait...", Text(s, "popupText"));
			Assert.Null(s.Find("popupOk"));
			Tap(s, "skillTab");
			Tap(s, "close");
			Assert.Equal("Store_ap2", s.Find("apTab").background);
			Assert.Equal(AngryBabaUI.UIState.STORE, s.UI.currState);

			store.SendMessage("swPurchaseWindow", "2");
			s.Run("wait 0.02");
			Assert.Equal("purchase Complete.", Text(s, "popupText"));
			Tap(s, "itemTab");
			Assert.Equal("Store_ap2", s.Find("apTab").background);
			Tap(s, "popupOk");
			Assert.Null(s.Find("popup"));

			// A buy goes through the plugin stand-in, which reports back the same way.
			Tap(s, "buy");
			Assert.Equal("purchase Complete.", Text(s, "popupText"));
			Tap(s, "popupOk");
			Tap(s, "skillTab");
			Assert.Equal("Store_skill2", s.Find("skillTab").background);
		}
	}

	[Fact]
	public void CloseAndEscapeReturnToTheScreenThatOpenedTheStore()
	{
		using (Session s = new Session("gamePlayCount=1"))
		{
			s.ToMainMenu();
			ToGameOver(s);
			// Whether the store is left by close or by Escape, opening it from game over returns
			// to GAMEOVER with its retry button drawn.
			Tap(s, "gameOverStore");
			s.Run("wait 3");
			Assert.Equal(AngryBabaUI.UIState.STORE, s.UI.currState);
			Tap(s, "close");
			s.Run("wait 3");
			Assert.Equal(AngryBabaUI.UIState.GAMEOVER, s.UI.currState);
			Assert.NotNull(s.Find("retry"));
			Tap(s, "gameOverStore");
			s.Run("wait 3", "key Escape", "wait 3");
			Assert.Equal(AngryBabaUI.UIState.GAMEOVER, s.UI.currState);
			Assert.NotNull(s.Find("retry"));
		}
	}

	// One life, and the meteor falls past BABA.
	static void ToGameOver(Session s)
	{
		Tap(s, "play");
		GameManager.Instance.m_lifeNumber = 1;
		// Fifteen seconds is enough for the run to end, after which GAMEOVER is required.
		s.Run("wait 15");
		Assert.Equal(AngryBabaUI.UIState.GAMEOVER, s.UI.currState);
	}

	[Fact]
	public void StatsShowTheTenRecordsAsARunLeavesThem()
	{
		string[] keys = { "HighScore", "HighDistance", "HighAngryPoint", "gamePlayCount", "PelicanCount", "TurtleCount",
			"RayCount", "MoonCount", "JupiterCount", "RayHitCount" };
		// Seeds the ten records with 11, 22, …, 110 in key order. After one run only gamePlayCount
		// changes, from 44 to 45, and the ten stats labels must show exactly that.
		string[] prefs = new string[10];
		for (int i = 0; i < 10; ++i)
		{
			prefs[i] = keys[i] + "=" + (i + 1) * 11;
		}
		using (Session s = new Session(prefs))
		{
			s.ToMainMenu();
			ToGameOver(s);
			Tap(s, "goMain");
			s.Run("wait 3");
			Tap(s, "stats");
			s.Run("wait 3");
			Assert.Equal(AngryBabaUI.UIState.STATS, s.UI.currState);
			Assert.Equal("11,22,33,45,55,66,77,88,99,110",
				string.Join(",", GUI.records.FindAll(r => r.style == "statsText").ConvertAll(r => r.text)));
		}
	}
}
