// Stand-in for the device's platform behind ExternalInterfaceHandler: ads, sign-in, analytics,
// leaderboard, achievements, rating, quit, mic opt-out and billing. It prints every request,
// answers those that wait for an answer, and answers a purchase unpaid.
using System;

public static class ExternalPlatform
{
	/// <summary>Billing answers unpaid; only a test's own call may set this.</summary>
	public static bool sPurchasePaid = false;

	public static void Request(string strType, string strData, Action<string> onAnswer)
	{
		Console.WriteLine("Platform: " + strType + (strData == "" ? "" : " " + strData));
		if (strType == "ApplicationQuit")
		{
			Environment.Exit(0);
		}
		if (onAnswer == null)
			return;
		if (strType == "MicStatus")
			onAnswer(strData);
		else if (strType == "Purchase")
			onAnswer(sPurchasePaid ? "paid" : "unpaid");
		else
			onAnswer("success");
	}

	public static void SetBackGroundAds(string strState)
	{
		Console.WriteLine("Platform: BackGroundAds " + strState);
	}
}
