/*
 * Drives the game frame by frame instead of through a script. Start.Boot sets it up and returns
 * the writer its output goes to, and Player.Frame advances one step of the given seconds.
 * Input.Set gives the touch position and its press or release state. Checks read live objects
 * through GameObject.Find and the game's singletons. Static settings such as
 * Pages.sPromotionListUrl and ExternalPlatform.sPurchasePaid are changed inside try and put back
 * in finally, so later tests see the defaults.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, watched from inside the running game.</summary>
public class RuleTests
{
	/// <summary>
	/// Steps in 0.02-second frames until the float sum reaches the given time, so 0.4 s runs about
	/// 20 frames; rounding in t may add one.
	/// </summary>
	static void Frames(float seconds)
	{
		for (float t = 0f; t < seconds; t += 0.02f) Player.Frame(0.02f);
	}

	/// <summary>A touch on the named screen element, with no time given to settle first.</summary>
	static void TapNow(string name)
	{
		// Element x and y are fractions of the screen, as GUIElement.HitTest reads them, so they
		// are scaled to screen points; one pressed and one released frame make the whole tap 0.04
		// s.
		Vector3 p = GameObject.Find(name).transform.position;
		var at = new Vector3(p.x * UnityEngine.Screen.width, p.y * UnityEngine.Screen.height, 0f);
		Input.Set(at, true, false);
		Player.Frame(0.02f);
		Input.Set(at, false, true);
		Player.Frame(0.02f);
	}

	[Fact]
	public void TapsWaitForTheScreenToSettleAndForInput()
	{
		Start.Boot();
		ScreenManager menuManager = GameManager._gameManager._mainScreenManager;
		menuManager.LoadScreen("ShopFromMainMenu");
		Player.Frame(0.02f);
		// One frame after loading, the shop is still settling, so this tap is dropped, not
		// delayed: 0.4 s later the menu has still not come.
		TapNow("Back");
		Frames(0.4f);
		Assert.Null(GameObject.Find("MainMenuScreen"));

		menuManager.DisableInput();
		TapNow("Back");
		Assert.Null(GameObject.Find("MainMenuScreen"));

		menuManager.EnableInput();
		TapNow("Back");
		Assert.NotNull(GameObject.Find("MainMenuScreen"));
		Frames(0.4f);
		Assert.Null(GameObject.Find("ShopFromMainMenu"));
	}

	[Fact]
	public void ScreensNoLineOpensRunWhenAScreenManagerLoadsThem()
	{
		Start.Boot();
		GameManager._gameManager._mainScreenManager.LoadScreen("DefaultScreen");
		Frames(0.2f);
		Assert.NotNull(GameObject.Find("DefaultScreen"));
		Frames(1f);
		Assert.Null(GameObject.Find("DefaultScreen"));
		Assert.NotNull(GameObject.Find("MainMenuScreen"));

		GameManager._gameManager._CashPlayPopUpManager.LoadScreen("CashPlayPromo");
		Frames(0.4f);
		GameObject close = GameObject.Find("Close");
		TapNow("Close");
		Frames(0.1f);
		// 0.1 s after the tap, the Close button's y is above 0.4 while its screen is still there;
		// the screen is gone 0.4 s later.
		Assert.True(close.transform.position.y > 0.4f);
		Frames(0.4f);
		Assert.Null(GameObject.Find("CashPlayPromo"));
	}

	[Fact]
	public void AnimationsPlayTheirLoopCountAndThenCallBack()
	{
		Player.Reset();
		var once = new GameObject("once");
		var twice = new GameObject("twice");
		var always = new GameObject("always");
		var calls = new List<string>();
		// Once waits 0.1 s before its 0.5 s move, so at 0.35 s it is halfway and y is near 1; a
		// loop count of 0 plays it once.
		Animations.Move(once, Vector3.zero, new Vector3(0f, 2f, 0f), 0.5f, 0.1f, _EaseType.linear, 0, false, false, fun => calls.Add("once"));
		Animations.Move(twice, Vector3.zero, new Vector3(0f, 2f, 0f), 0.5f, 0f, _EaseType.linear, 2, false, false, fun => calls.Add("twice"));
		// A loop count of -1 repeats the fade without end, so its callback never comes; the
		// GUITexture is added after the fade is set up, yet its alpha at 0.35 s is near 1 - 0.35 /
		// 0.5 = 0.3.
		Animations.Fade(always, 1f, 0f, 0.5f, 0f, _EaseType.linear, -1, false, false, fun => calls.Add("always"));
		always.AddComponent<GUITexture>();

		Frames(0.35f);
		Assert.InRange(once.transform.position.y, 0.8f, 1.2f);
		Assert.InRange(always.GetComponent<GUITexture>().color.a, 0.2f, 0.5f);
		Frames(0.3f);
		Assert.Equal(new[] { "once" }, calls);
		Frames(0.5f);
		// Two loops of 0.5 s end at 1.0 s, between the checks at 0.65 s and 1.15 s, leaving twice
		// at its target y of 2.
		Assert.Equal(new[] { "once", "twice" }, calls);
		Assert.Equal(2f, twice.transform.position.y, 3);
		Frames(2f);
		Assert.Equal(2, calls.Count);
	}

	[Fact]
	public void CourseIndicatorCloudsBalloonsAndCameraMoveInHoleInOne()
	{
		Start.Boot();
		Start.Play("HoleInOne");
		Assert.Null(GameObject.Find("HoleIndicator"));
		GameObject balloon = GameObject.Find("Balloon1(Clone)");
		Vector3 balloonAt = balloon.transform.position;
		// Of the five clouds, whichever prefab each picks, the first made starts at once; the n-th waits n × 2.7 s.
		GameObject cloud = Player.SceneObjects().Find(go => go.name.StartsWith("Cloud"));
		Vector3 cloudAt = cloud.transform.position;

		Start.Do("hit hole");
		Assert.NotEqual(balloonAt, balloon.transform.position);
		Assert.NotEqual(cloudAt, cloud.transform.position);
		Start.Do("wait 0.5");
		float y = GameObject.Find("HoleIndicator").transform.position.y;
		Assert.InRange(y, 0.5f, 2.5f);
		Start.Do("wait 0.1");
		Assert.NotEqual(y, GameObject.Find("HoleIndicator").transform.position.y);
		Start.Do("wait 1.5");
		Assert.Null(GameObject.Find("HoleIndicator"));
		// The ball camera sits 14 up and 50 back from the ball; Assert.Equal goes through
		// Vector3.Equals, which allows a difference of 1e-5.
		Assert.Equal(Find("Ball(Clone)") + new Vector3(0f, 14f, -50f), Find("BallCamera"));

		GameManager._gameManager.LoadLevelMode();
		Player.Frame(0.02f);
		Assert.Equal(5, Player.SceneObjects().FindAll(go => go.name.StartsWith("Cloud")).Count);
	}

	static Vector3 Find(string name)
	{
		GameObject go = GameObject.Find(name);
		return go == null ? Vector3.zero : go.transform.position;
	}

	[Fact]
	public void StarsAreBankedWhenTheHoleIsSunkAndDroppedWhenItIsPlayedAgain()
	{
		Start.Boot();
		Start.Play("ExtraLife");
		Start.Do("enter star", "hit border", "wait 1", "hit hole", "wait 1");
		// The star entered before the fence hit is dropped; the one entered on the next sunk
		// attempt raises the count from 10 to 11.
		Assert.Equal(10, DataHandler.GetStarStatus());
		Assert.Equal(0, ScoreUpdates._scoreUpdates.GetFinalScore());

		Start.Do("enter star", "hit hole", "wait 1");
		Assert.Equal(11, DataHandler.GetStarStatus());
		Assert.Equal(1, ScoreUpdates._scoreUpdates.GetFinalScore());
		// 125 seconds split into 2 whole minutes (125 / 60) and 5 seconds left over (125 - 120).
		Assert.Equal(2, ScoreUpdates._scoreUpdates.GetTimePlayedinMins(125));
		Assert.Equal(5, ScoreUpdates._scoreUpdates.GetTimePlayedinSec(125));
	}

	[Fact]
	public void RestartLivesWindAndCashPlayLevelsKeepToTheirRanges()
	{
		Start.Boot();
		Start.Play("ExtraLife");
		GameSceneHandler.Instance._eGameStates = GameSceneHandler.eGameStates.None;
		LevelManager._CS_levelManager.OnRestartLevel();
		// With the game state cleared to None, a restart puts the lives back to 3.
		Assert.Equal(3, BallMovement._ballMovement.GetLifeCount());

		playAreaMenuItem._playAreaMenuItem.SetWindVelocity(-5f);
		Assert.Equal("5.0", Start.Find<GUIText>("WindVelocity").text);

		// With one life lost, round 21 jumps to the hard band; a second lost life stops more jumps. Play then
		// wraps to level 0 and steps on through the hard band.
		CashPlayModeHandler.Instance._emGamePlayMode = CashPlayModeHandler.GamePlayMode.CashPlayMode;
		Start.Do("hit border", "wait 1");
		for (int round = 1; round <= 69; round++)
			Start.Do("hit hole", "wait 1", round == 21 ? "hit border" : "wait 0");
		Assert.Equal(39, LevelManager._CS_levelManager._levelNo);
	}

	[Fact]
	public void APromotedAppsListMissingAFieldShowsNoAppAndGoesOn()
	{
		string list = Path.Combine(Path.GetTempPath(), "apps-missing-field.json");
		File.WriteAllText(list, "[{\"name\": \"Puzzle Garden\"}]");
		string url = Pages.sPromotionListUrl;
		Pages.sPromotionListUrl = new System.Uri(list).AbsoluteUri;
		try
		{
			Start.Boot();
			for (int home = 0; home < 2; home++)
			{
				Start.Play("HoleInOne");
				Start.Do("hit border", "wait 46", "tap Home", "wait 1");
			}
		}
		finally
		{
			Pages.sPromotionListUrl = url;
		}
		Assert.NotNull(GameObject.Find("MainMenuScreen"));
		Assert.Null(GameObject.Find("AppPromotionScreen(Clone)"));
	}

	[Fact]
	public void TimeTrialsEndsOnceAtZeroAndRestartRunsANewMinute()
	{
		StringWriter output = Start.Boot();
		Start.Play("TimeTrials");
		Start.Do("wait 60");
		Assert.NotNull(GameObject.Find("GameCompleteScreen"));
		Assert.Equal(60, ScoreUpdates._scoreUpdates.GetTimeTakenToComplete());

		Start.Do("tap Restart", "wait 2");
		Assert.Null(GameObject.Find("GameCompleteScreen"));
		Assert.Equal(0, Timer._timer.miMinutes);
		Assert.InRange(Timer._timer.getSeconds(), 55, 59);
		// Two pieces means one score send: the end at zero is sent once, and the new minute, 2 s
		// in, sends none.
		Assert.Equal(2, output.ToString().Split("Send_Score").Length);
	}

	[Fact]
	public void PlatformAnswersReachTheCallerAndTheMicAndAdsFollowThem()
	{
		StringWriter output = Start.Boot();
		var answers = new List<string>();
		ExternalRequestCallBack callBack = (type, data, result) => answers.Add(type + " " + data + " " + result);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SignIn, "me", callBack);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "1", callBack);
		Assert.True(ExternalInterfaceHandler.Instance.IsMicOn);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "0", callBack);
		Assert.False(ExternalInterfaceHandler.Instance.IsMicOn);
		Assert.Equal(new[] { "SignIn me success", "MicStatus 1 1", "MicStatus 0 0" }, answers);

		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3");
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3");
		Start.Do("wait 29");
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3");
		// Two immediate requests and one at 29 s show one ad in all; the request at 30 s shows the
		// second.
		Assert.Equal(2, output.ToString().Split("Show_FullScreen_Ads").Length);
		Start.Do("wait 1");
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3");
		Assert.Equal(3, output.ToString().Split("Show_FullScreen_Ads").Length);
	}

	[Fact]
	public void PaidPurchasesGiveALifeOrRemoveTheAds()
	{
		Start.Boot();
		ExternalPlatform.sPurchasePaid = true;
		try
		{
			Start.Do("tap GoToShopBtn", "tap RemoveAds");
			Assert.Equal(1, DataHandler.GetAdsDisplayStatus());
			Start.Do("tap Back");
			Start.Play("ExtraLife");
			Start.Do("hit border", "hit border", "hit border", "tap Buy", "wait 1");
		}
		finally
		{
			ExternalPlatform.sPurchasePaid = false;
		}
		// With purchases paid, RemoveAds sets the ads status to 1, and Buy after the third fence
		// hit goes on with 2 lives, so neither the shop nor the end screen stays.
		Assert.Equal(2, BallMovement._ballMovement.GetLifeCount());
		Assert.Null(GameObject.Find("ShopInfo"));
		Assert.Null(GameObject.Find("GameCompleteScreen"));
	}
}
