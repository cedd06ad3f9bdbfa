/*
 * Each test hands Start.Run a script of player lines (tap, wait, look, drag, hit, enter, key) and
 * checks the text transcript it returns. Platform calls, sounds and the echoed "> " lines are
 * checked for order through InOrder. What each "look" reported is read through Start.Looks, which
 * the tests index in the order the look lines were given. A count is read as the number of pieces
 * Split leaves minus one, so 2 means the entry appeared exactly once.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>One test a job, through the start as a player drives it.</summary>
public class JobTests
{
	/// <summary>
	/// Searches each part from just past the end of the previous match, so parts must appear in the
	/// given order and a repeated part needs its own later occurrence; for output "ab ab" the parts
	/// "ab", "ab" pass, while "b", "a" fail because the search for "a" starts at index 2.
	/// </summary>
	static void InOrder(string output, params string[] parts)
	{
		int at = 0;
		foreach (string part in parts)
		{
			int next = output.IndexOf(part, at);
			Assert.True(next >= 0, "missing, or out of order: " + part + "\n" + output);
			at = next + part.Length;
		}
	}

	[Fact]
	public void LaunchSignsInAndReachesTheMainMenu()
	{
		string output = Start.Run("look", "tap ARCADE", "wait 1", "tap Back", "wait 1");

		InOrder(output, "Platform: InitExternalSDK", "Platform: Hide_Banner_Ads", "Session_FirstGameLaunch_Success",
			"Platform: Initialize", "Platform: SignIn", "Session_FirstMelvinorMainMenu_Success", "> look", "text ChipsCount: 10",
			"> tap Back", "Session_MelvinorMainMenu_Success");
		// Two pieces means the first-launch main-menu event is logged once, though the player
		// comes back to the menu from the arcade page.
		Assert.Equal(2, output.Split("FirstMelvinorMainMenu").Length);
	}

	[Fact]
	public void MainMenuAnswersItsButtonsAndQuitsOnTheBackKey()
	{
		string output = Start.Run("tap SoundOn", "look", "tap Achievement", "tap Leaderboard", "tap Settings", "look",
			"tap Cancel", "tap GoToShopBtn", "look", "tap Back", "look", "tap SoundOff", "tap Achievement", "key Escape", "look");

		List<string> looks = Start.Looks(output);
		InOrder(output, "Sound: mainmenu", "> tap SoundOn", "Sound: button", "Platform: Show_Achievement", "Platform: Show_Score");
		// The first look follows the SoundOn tap, so the menu must now offer SoundOff in its
		// place; the next looks follow Settings, the shop and Back.
		Assert.Contains("picture SoundOff", looks[0]);
		Assert.DoesNotContain("picture SoundOn", looks[0]);
		Assert.Contains("picture OptOutOn", looks[1]);
		Assert.Contains("picture RemoveAds", looks[2]);
		Assert.Contains("picture SoundOff", looks[3]);
		InOrder(output, "> tap SoundOff", "> tap Achievement", "Sound: button");
		// The run stops at the quit, so the look after the Escape key leaves nothing, not even its
		// echo.
		Assert.EndsWith("Platform: ApplicationQuit\n", output);
	}

	[Fact]
	public void HoleInOneSinksHolesUntilTheFence()
	{
		string output = Start.Run("tap HoleInOne", "wait 1", "look", "tap Play", "wait 1", "look", "drag 384 300 384 200",
			"hit hole", "look", "wait 1", "look", "hit border", "wait 1", "look");

		List<string> looks = Start.Looks(output);
		// Looks follow the mode page, the Play tap, the sunk hole, one more second and the fence:
		// the popup shown on a sink is gone a second later, with the round counter one higher.
		Assert.Contains("picture Play", looks[0]);
		Assert.Contains("text RoundsCount: 0", looks[1]);
		Assert.Contains("Sound: hit", output);
		Assert.Contains("picture InGamePopUpBG", looks[2]);
		Assert.Contains("text RoundsCount: 1", looks[3]);
		Assert.DoesNotContain("InGamePopUpBG", looks[3]);
		Assert.Contains("text RoundsPlayed: 1", looks[4]);
	}

	[Fact]
	public void ExtraLifeLosesALifeAtTheFenceAndEndsWhenTheShopGoesUnpaid()
	{
		string output = Start.Run("tap ExtraLife", "wait 1", "tap Play", "wait 1", "look", "hit border", "look",
			"hit border", "hit border", "look", "tap Buy", "wait 1", "look");

		List<string> looks = Start.Looks(output);
		// Three lives at the start, with Life3 shown and Life4 not; one fence hit takes Life3 away
		// and the third brings the Buy offer.
		Assert.Contains("picture Life3", looks[0]);
		Assert.DoesNotContain("picture Life4", looks[0]);
		Assert.DoesNotContain("picture Life3", looks[1]);
		Assert.Contains("picture Buy", looks[2]);
		// The purchase reaches the platform, but it stays unpaid, so the game ends with no round
		// played.
		Assert.Contains("Platform: Purchase ExtraLife", output);
		Assert.Contains("text RoundsPlayed: 0", looks[3]);
	}

	[Fact]
	public void ExtraLifeOnTheTournamentPageHasNineLivesAndNoShop()
	{
		var lines = new List<string> { "tap TOURNAMENT", "wait 3", "tap ExtraLife", "wait 1", "tap Play", "wait 1", "look" };
		// Nine fence hits, one for each of the nine lives shown on the tournament page.
		for (int i = 0; i < 9; i++) lines.Add("hit border");
		lines.Add("look");

		List<string> looks = Start.Looks(Start.Run(lines.ToArray()));
		Assert.Contains("picture Life9", looks[0]);
		Assert.DoesNotContain("picture Buy", looks[1]);
		Assert.Contains("text RoundsPlayed: 0", looks[1]);
	}

	[Fact]
	public void TimeTrialsRunsAMinuteAndKeepsTheBestTime()
	{
		string output = Start.Run("tap TimeTrials", "wait 1", "tap Play", "wait 1", "look", "hit border", "wait 60", "look");

		List<string> looks = Start.Looks(output);
		// One second in, the clock reads 00 : 59; the fence hit does not stop it, and after 60
		// more seconds it reads 00 : 00 with the full minute as score and best.
		Assert.Contains("text Clock: 00 : 59", looks[0]);
		Assert.Contains("Platform: Send_Score 2_60", output);
		Assert.Contains("text Clock: 00 : 00", looks[1]);
		Assert.Contains("text Score: 01 : 00", looks[1]);
		Assert.Contains("text Best: 01 : 00", looks[1]);
		Assert.Contains("picture BestTimeStamp", looks[1]);
	}

	[Fact]
	public void DuringPlayStarsTokensSkipMissAchievementsAndWindShow()
	{
		string output = Start.Run("tap ExtraLife", "wait 1", "tap Play", "wait 1", "enter star", "enter 30", "hit hole", "wait 1",
			"look", "drag 384 300 384 200", "wait 2", "look", "enter hitmissed", "look", "tap skip", "look");

		List<string> looks = Start.Looks(output);
		Assert.Contains("text CurrentScore: 31", looks[0]);
		Assert.Contains("text WindVelocity: ", looks[0]);
		Assert.DoesNotContain("picture skip", looks[0]);
		Assert.Contains("picture skip", looks[1]);
		Assert.Contains("picture InGamePopUpBG [Missed]", looks[2].Replace("[SoClose]", "[Missed]"));
		Assert.DoesNotContain("picture Life3", looks[3]);

		var putts = new List<string> { "tap TimeTrials", "wait 1", "tap Play", "wait 1" };
		for (int i = 0; i < 8; i++) putts.Add("hit border");
		putts.AddRange(new[] { "tap Pause", "tap Home", "wait 1", "tap TimeTrials", "wait 1", "hit border", "hit border", "hit border" });
		string achievements = Start.Run(putts.ToArray());
		InOrder(achievements, "Platform: Send_Achievement 1", "Platform: Send_Achievement 2", "Platform: Send_Achievement 3", "> tap Home");
		Assert.Equal(2, achievements.Split("Send_Achievement 1").Length);
	}

	[Fact]
	public void PauseStopsTheClockAndResumeOrHomeLeaveIt()
	{
		string output = Start.Run("tap TimeTrials", "wait 1", "tap Play", "wait 1", "tap Pause", "look", "wait 5", "look",
			"tap Resume", "wait 5", "look", "tap Pause", "tap Home", "wait 1", "look");

		List<string> looks = Start.Looks(output);
		// Takes the clock entry and one character more, 20 in all ("text Clock: 00 : 59" is 19),
		// so the paused look must show the same time and the look after Resume and 5 seconds a
		// different one.
		string clock = looks[0].Substring(looks[0].IndexOf("text Clock"), 20);
		Assert.Contains("picture Resume", looks[0]);
		Assert.Contains(clock, looks[1]);
		Assert.DoesNotContain(clock, looks[2]);
		Assert.Contains("text ChipsCount", looks[3]);
	}

	[Fact]
	public void GameOverSendsTheScoreKeepsTheBestAndAsksForARatingEveryFifthGame()
	{
		var lines = new List<string> { "tap HoleInOne", "wait 1", "tap Play", "wait 1", "enter 20", "hit border", "wait 1", "look" };
		// Four restarts make games two to five, each scored 0; the wait of 30 seconds before the
		// sixth matches the ad spacing checked in RuleTests, and three pieces below means two ads
		// in the whole run.
		for (int i = 0; i < 4; i++) lines.AddRange(new[] { "tap Restart", "wait 1", "hit border", "wait 1", "look" });
		lines.AddRange(new[] { "wait 30", "tap Restart", "wait 1", "hit border", "wait 1", "tap Home", "wait 1", "look" });

		string output = Start.Run(lines.ToArray());
		List<string> looks = Start.Looks(output);
		// The first game sends 3_20 and later ones 3_0; the rating request must fall between two
		// zero-score sends.
		InOrder(output, "Send_Score 3_20", "Send_Score 3_0", "Platform: RateApplication", "Send_Score 3_0");
		Assert.Contains("text Score: 20", looks[0]);
		Assert.Contains("picture BestScoreStamp", looks[0]);
		Assert.Contains("text Best: 20", looks[1]);
		Assert.DoesNotContain("BestScoreStamp", looks[1]);
		Assert.Equal(3, output.Split("Show_FullScreen_Ads").Length);
		Assert.Contains("text ChipsCount", looks[5]);
	}

	[Fact]
	public void TournamentPostsTheScoreAndBringsThePlayButtonBack()
	{
		string output = Start.Run("tap TOURNAMENT", "wait 3", "key Escape", "look", "tap NO", "wait 3", "tap Back", "tap YES",
			"wait 1", "look");

		List<string> looks = Start.Looks(output);
		// The Escape key on the tournament page asks for confirmation; NO stays there, while Back
		// then YES return to the main menu, where ARCADE shows.
		Assert.Contains("text Question: Are you sure?", looks[0]);
		Assert.Contains("picture ARCADE", looks[1]);

		string over = Start.Run("tap TOURNAMENT", "wait 3", "tap ExtraLife", "wait 1", "tap Play", "wait 1",
			"hit border", "hit border", "hit border", "hit border", "hit border", "hit border", "hit border", "hit border", "hit border",
			"look", "wait 3", "look");
		List<string> overLooks = Start.Looks(over);
		InOrder(over, "FentaNor: Init YOUR_FENTANOR_GAME_ID Production", "FentaNor: GameStarted", "FentaNor: PostScore 0");
		// Just after the ninth life is lost the Restart button is not shown yet; it appears within
		// three seconds.
		Assert.DoesNotContain("picture Restart", overLooks[0]);
		Assert.Contains("picture Restart", overLooks[1]);
	}

	[Fact]
	public void PracticeHasNoTokensAndNoSoundButtons()
	{
		string output = Start.Run("tap ARCADE", "wait 1", "look", "tap HoleInOne", "wait 1", "tap Play", "wait 1", "enter 10");

		Assert.DoesNotContain("picture Sound", Start.Looks(output)[0]);
		Assert.Contains("no ball or no trigger 10", output);
	}

	[Fact]
	public void CrossPromotionShowsAnAppOnHomeAndGoesOnWhenClosed()
	{
		string output = Start.Run("tap HoleInOne", "wait 1", "tap Play", "wait 1", "hit border", "wait 46", "tap Home", "wait 1",
			"tap HoleInOne", "wait 1", "hit border", "wait 46", "tap Home", "wait 1", "look", "tap Play", "look", "tap Close", "wait 1", "look");

		List<string> looks = Start.Looks(output);
		// The second trip Home after a finished game shows a promoted app whose picture size,
		// 12x20, was read by LoadImageIntoTexture.
		Assert.Contains("image FeatureGraphic 12x20", looks[0]);
		Assert.Contains("OpenURL: http://store.local/apps/", output);
		Assert.Contains("text ChipsCount", looks[2]);

		string offline = Start.RunWith("--offline", "tap HoleInOne", "wait 1", "tap Play", "wait 1", "hit border", "wait 46",
			"tap Home", "look");
		Assert.Contains("No Internet Connection", offline);
		Assert.Contains("text ChipsCount", Start.Looks(offline)[0]);
	}

	[Fact]
	public void SettingsPopupSwitchesTheMicAndSoundAndCloses()
	{
		string output = Start.Run("tap Settings", "wait 1", "tap OptOutOn", "look", "tap OptOutOff", "tap SoundOn",
			"tap PrivacyPolicy", "look", "tap Cancel", "tap Settings", "wait 1", "key Escape", "look", "tap Achievement");

		List<string> looks = Start.Looks(output);
		// OptOutOn sends mic status 1 and OptOutOff 0, and the privacy link opens after both.
		InOrder(output, "Platform: MicStatus 1", "Platform: MicStatus 0", "OpenURL: http://melvinor.com/privacy-policy/");
		Assert.Contains("picture OptOutOff", looks[0]);
		Assert.Contains("picture OptOutOn", looks[1]);
		Assert.Contains("picture SoundOff", looks[1]);
		// The Escape key closes the reopened settings popup, so Cancel no longer shows and the
		// menu answers again.
		Assert.DoesNotContain("Cancel", looks[2]);
		Assert.Contains("Platform: Show_Achievement", output);
	}
}
