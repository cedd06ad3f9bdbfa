/*
 * Stores settings and progress. Scores, best time, star total, game mode, ad and mute flags and
 * achievements go to PlayerPrefs and persist, while the four instruction-shown flags live in
 * static fields and reset when the app restarts.
 */
using UnityEngine;

public static class DataHandler
{
    private static bool mbgamePlayInstructionShown;
    private static bool mbHoleInOneInstructionShown;
    private static bool mbExtraLifeInstructionShown;
    private static bool mbTimeTrialInstructionShown;
    public static bool _bInitialDelay = true;

    public static void SetBestScore(int score)
    {
        // The key includes the current mode, so SetGameMode must run first; with mode TimeTrials
        // the key is bestScoreTimeTrials.
        PlayerPrefs.SetInt("bestScore" + DataHandler.GetGameMode(), score);
    }

    public static int GetBestScore()
    {
        // A missing key reads as 0.
        return PlayerPrefs.GetInt("bestScore" + DataHandler.GetGameMode());
    }

    /// <summary>
    /// A single best time is shared by all modes, unlike the best score, which is kept per mode.
    /// </summary>
    public static void SetBestTimePlayedRecord(int timePlayed)
    {
        PlayerPrefs.SetInt("bestTime", timePlayed);
    }

    public static int GetBestTimePlayedRecord()
    {
        return PlayerPrefs.GetInt("bestTime");
    }

    public static void UpdateStarStatus(int noOfStars)
    {
        // This adds to the stored total instead of replacing it: 12 stored plus 3 gives 15, and a
        // negative count subtracts.
        PlayerPrefs.SetInt("starcount", PlayerPrefs.GetInt("starcount") + noOfStars);
    }

    public static int GetStarStatus()
    {
        return PlayerPrefs.GetInt("starcount");
    }

    public static void SetGameMode(string mode)
    {
        PlayerPrefs.SetString("mode", mode);
    }

    public static string GetGameMode()
    {
        return PlayerPrefs.GetString("mode");
    }

    public static void SetGamePlayInstructionShown(bool isShown)
    {
        DataHandler.mbgamePlayInstructionShown = isShown;
    }

    public static bool GetGamePlayInstructionShown()
    {
        return DataHandler.mbgamePlayInstructionShown;
    }

    public static void SetHoleInOneInstructionShown(bool isShown)
    {
        DataHandler.mbHoleInOneInstructionShown = isShown;
    }

    public static bool GetHoleInOneInstructionShown()
    {
        return DataHandler.mbHoleInOneInstructionShown;
    }

    public static void SetTimeTrialInstructionShown(bool isShown)
    {
        DataHandler.mbTimeTrialInstructionShown = isShown;
    }

    /// <summary>
    /// Reads the flag set by SetTimeTrialInstructionShown.
    /// </summary>
    public static bool GetTimeInTrialInstructionShown()
    {
        return DataHandler.mbTimeTrialInstructionShown;
    }

    public static void SetExtraLifeInstructionShown(bool isShown)
    {
        DataHandler.mbExtraLifeInstructionShown = isShown;
    }

    public static bool GetExtraLifeInstructionShown()
    {
        return DataHandler.mbExtraLifeInstructionShown;
    }

    public static void SetAdsDisplayStatus(int iAdsRemoved)
    {
        PlayerPrefs.SetInt("adsRemoved", iAdsRemoved);
    }

    public static int GetAdsDisplayStatus()
    {
        return PlayerPrefs.GetInt("adsRemoved");
    }

    public static void SetSoundMuteStatus(int muteValue)
    {
        PlayerPrefs.SetInt("mute", muteValue);
    }

    public static int GetSoundMuteStatus()
    {
        return PlayerPrefs.GetInt("mute");
    }

    public static void SetAchivementStatus(string AchivementName, int Status)
    {
        // The achievement name is used as the PlayerPrefs key itself, so it must not clash with
        // keys used here such as mode, mute or starcount.
        PlayerPrefs.SetInt(AchivementName, Status);
    }

    public static int GetAchivementStatus(string AchivementName)
    {
        return PlayerPrefs.GetInt(AchivementName);
    }
}
